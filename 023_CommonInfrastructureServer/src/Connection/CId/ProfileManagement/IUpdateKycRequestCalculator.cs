/*
 * Works out an update request for a broker from the original and modified KYC records.
 */
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement;

public interface IUpdateKycRequestCalculator
{
    UpdateKycRequestCalculationResult Calculate(string brokerName, ProtoCIDPellaroKyc original, ProtoCIDPellaroKyc modified);
}
