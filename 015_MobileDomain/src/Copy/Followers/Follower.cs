/*
 * Mutable follower model whose identity values (Id, PlantId, TraderLogin, Environment, start time,
 * strategy provider) are fixed at construction, while status, collateral flag, equity stop-loss
 * threshold, own-statement flag and parent account parameters can change later. The constructor
 * and every mutator assert that they run on the main thread, so the state is kept without locking.
 * Each mutator writes its values first and raises Updated afterwards, so handlers read the new
 * state.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers
{
    public class Follower : IFollower
    {
        public Follower(long id, string plantId, long traderLogin, string environment, bool isCollateralOver, decimal? equityStopLossThreshold, FollowerStatus followerStatus, DateTime startCopyingUtcDateTime, bool sendOwnStatement, IStrategyProvider strategyProvider)
        {
            ThreadAssert.IsMain();

            Id = id;
            PlantId = plantId;
            TraderLogin = traderLogin;
            Environment = environment;
            EquityStopLossThreshold = equityStopLossThreshold;
            IsCollateralOver = isCollateralOver;
            FollowerStatus = followerStatus;
            StartCopyingUtcDateTime = startCopyingUtcDateTime;
            StrategyProvider = strategyProvider;
            SendOwnStatement = sendOwnStatement;
        }

        /// <summary>
        /// Stays null until SetParentAccountParameters is called; Update never touches it.
        /// </summary>
        public ParentAccountParameters? ParentAccountParameters { get; private set; }
        public long Id { get; }
        public string PlantId { get; }
        public long TraderLogin { get; }
        public string Environment { get; }
        public bool IsCollateralOver { get; private set; }
        public decimal? EquityStopLossThreshold { get; private set; }
        public FollowerStatus FollowerStatus { get; private set; }
        public DateTime StartCopyingUtcDateTime { get; }
        public IStrategyProvider StrategyProvider { get; }
        public bool SendOwnStatement { get; private set; }

        public event Action? Updated;

        /// <summary>
        /// Copies only the four changeable values from the other follower and raises Updated once,
        /// after all four are set; the identity values here are kept even if the other follower's
        /// values differ.
        /// </summary>
        public void Update(IFollower follower)
        {
            ThreadAssert.IsMain();

            IsCollateralOver = follower.IsCollateralOver;
            FollowerStatus = follower.FollowerStatus;
            EquityStopLossThreshold = follower.EquityStopLossThreshold;
            SendOwnStatement = follower.SendOwnStatement;

            Updated.Raise();
        }

        public void SetParentAccountParameters(ParentAccountParameters parameters)
        {
            ThreadAssert.IsMain();
            ParentAccountParameters = parameters;
            Updated.Raise();
        }

        public void UpdateEquityStopLossThreshold(decimal? equityStopLossThreshold)
        {
            ThreadAssert.IsMain();
            EquityStopLossThreshold = equityStopLossThreshold;
            Updated.Raise();
        }
    }
}
