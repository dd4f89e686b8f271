// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// Collects binding descriptions for the children of one binding context owner; Apply makes
    /// the bindings, against the owner's binding context, and empties the set.
    /// </summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
        where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _bindingContextOwner;
        private readonly List<IMvxFluentApplicable> _descriptions = new List<IMvxFluentApplicable>();

        public MvxFluentBindingDescriptionSet(TOwningTarget bindingContextOwner)
        {
            _bindingContextOwner = bindingContextOwner;
        }

        public MvxFluentBindingDescription<TOwningTarget, TSource> Bind()
        {
            return Bind(_bindingContextOwner);
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
            where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_bindingContextOwner, childTarget);
            _descriptions.Add(description);
            return description;
        }

        public virtual void Apply()
        {
            var descriptions = _descriptions.ToList();
            _descriptions.Clear();
            foreach (var description in descriptions)
            {
                description.Apply();
            }
        }
    }
}
