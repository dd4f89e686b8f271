namespace Common.Infrastructure.Server.Translators;

/// <summary>
/// Two-way translator whose proto to domain direction may wait for dependencies.
/// </summary>
public interface IProtoDomainTranslator<TProto,TDomain> : IProtoDomainOneWayTranslator<TProto, TDomain>, Common.Infrastructure.IDomainToProtoTranslator<TProto, TDomain>
{
}
