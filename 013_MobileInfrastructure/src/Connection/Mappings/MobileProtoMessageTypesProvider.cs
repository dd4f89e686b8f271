/*
 * Supplies the protobuf type map modules for the mobile client: every module from the base
 * provider, followed by the two blotter message map modules, combined into one array.
 */
using Common.Connection;
using Common.Connection.Implementation;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Mobile.Protobuf.Blotter;
using System.Linq;

namespace Mobile.Infrastructure.Connection.Mappings
{
  [Export(InstanceKind.Single, typeof(IProtoMessageTypesProvider))]
  public class MobileProtoMessageTypesProvider : ProtoMessageTypesProviderBase
  {
    protected override IProtobufTypesMapModule[] GetModules() => base.GetModules().Concat(
      new IProtobufTypesMapModule[] {new BlotterMessagesMapModule(), new BlotterModelMessagesMapModule()}).ToArray();
  }
}
