/*
 * Declares factory contracts with zero to seven arguments, one interface per arity, since C#
 * generic types cannot vary their parameter count. Each is covariant in TService through out, so
 * an IFactory<Derived> can be used where an IFactory<Base> is wanted; the parameter types stay
 * invariant.
 */
namespace Core.Container
{
	/// <summary>
	/// Auto factories: the container serves every IFactory&lt;...&gt; by itself. Create resolves the
	/// service again, with the arguments passed by type to the service's constructor.
	/// </summary>
	public interface IFactory<out TService>
	{
		TService Create();
	}

	public interface IFactory<TParameter, out TService>
	{
		TService Create(TParameter parameter);
	}

	public interface IFactory<TParameter1, TParameter2, out TService>
	{
		TService Create(TParameter1 parameter1, TParameter2 parameter2);
	}

	public interface IFactory<TParameter1, TParameter2, TParameter3, out TService>
	{
		TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3);
	}

	public interface IFactory<TParameter1, TParameter2, TParameter3, TParameter4, out TService>
	{
		TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4);
	}

	public interface IFactory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, out TService>
	{
		TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4, TParameter5 parameter5);
	}

	public interface IFactory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, out TService>
	{
		TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4, TParameter5 parameter5, TParameter6 parameter6);
	}

	public interface IFactory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, TParameter7, out TService>
	{
		/// <summary>
		/// Seven parameters is the largest arity. ContainerBuilder registers a built-in factory
		/// source for each arity up to and including this one.
		/// </summary>
		TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4, TParameter5 parameter5, TParameter6 parameter6, TParameter7 parameter7);
	}
}
