/*
 * Base for the expandable nodes in the symbol finder, adding only a required display name to the
 * expand and collapse behavior it inherits; the command factory is passed straight on to the base.
 */
using Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    public abstract class ExpandableSymbolsGroupViewModelBase : ExpandableViewModelBase<object>,
        IExpandableSymbolsViewModelGroup
    {
        #region Constructors

        protected ExpandableSymbolsGroupViewModelBase(IMobileRelayCommandFactory mobileRelayCommandFactory) :
            base(mobileRelayCommandFactory)
        {
        }

        #endregion


        #region Properties

        /// <summary>
        /// Each subclass fixes this once, in its constructor.
        /// </summary>
        public abstract string Name { get; }

        #endregion
    }
}
