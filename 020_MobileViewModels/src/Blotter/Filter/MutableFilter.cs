/*
 * Holds an editable copy of a blotter filter: the excluded item types, the enabled and disabled
 * trading accounts, and two lists of selected symbol alias strings. The constructor copies each
 * input sequence into its own private collection, so later edits change only this object. Each Set
 * method changes those collections and raises Changed. Each Get method answers from the current
 * state. The two alias methods share GetAliasContainer, which picks both the list to use and the
 * SymbolAlias property that supplies the string stored in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Blotter.Events;
using JetBrains.Annotations;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.Blotter.Filter
{
    public class MutableFilter : IMutableFilter
    {
        private readonly List<string> _autochartistAliases;
        private readonly List<ICIdTraderAccount> _disabledAccounts;
        private readonly List<ICIdTraderAccount> _enabledAccounts;
        /// <summary>
        /// A set, so a type listed twice in the constructor input is stored once, and adding a type
        /// that is already excluded changes nothing.
        /// </summary>
        private readonly HashSet<BlotterItemType> _excludedTypes;
        private readonly List<string> _tradingCentralAliases;

        public MutableFilter( [NotNull] [ItemNotNull] [InstantHandle] IEnumerable<BlotterItemType> excludedTypes,
                              [NotNull] [ItemNotNull] [InstantHandle] IEnumerable<ICIdTraderAccount> enabledAccounts,
                              [NotNull] [ItemNotNull] [InstantHandle] IEnumerable<ICIdTraderAccount> disabledAccounts,
                              [NotNull] [ItemNotNull] [InstantHandle] IEnumerable<string> tradingCentralAliases,
                              [NotNull] [ItemNotNull] [InstantHandle] IEnumerable<string> autochartistAliases)
        {
            _excludedTypes = new HashSet<BlotterItemType>( excludedTypes );
            // Plain lists keep the input order and any duplicates, and SetAccountEnability moves
            // accounts between these two lists.
            _enabledAccounts = enabledAccounts.ToList();
            _disabledAccounts = disabledAccounts.ToList();
            _tradingCentralAliases = tradingCentralAliases.ToList();
            _autochartistAliases = autochartistAliases.ToList();
        }

        public IReadOnlyList<ICIdTraderAccount> EnabledAccounts => _enabledAccounts;

        public IReadOnlyList<ICIdTraderAccount> DisabledAccounts => _disabledAccounts;

        public IReadOnlyCollection<string> TradingCentralAliases => _tradingCentralAliases;

        public IReadOnlyCollection<string> AutochartistAliases => _autochartistAliases;

        /// <summary>
        /// Built again on each enumeration from both lists, live accounts first, then by login from
        /// highest to lowest. Example: demo 5, live 3 and live 7 come out as 7, 3, 5.
        /// </summary>
        public IOrderedEnumerable<ICIdTraderAccount> FilterAccounts
        {
            get { return EnabledAccounts.Concat( DisabledAccounts )
                                        .OrderByDescending( a => a.IsLive )
                                        .ThenByDescending( a => a.TraderLogin ); }
        }

        /// <summary>
        /// Returns a new array on each call, so callers cannot change the internal set through it.
        /// The order follows the set's enumeration order.
        /// </summary>
        public IReadOnlyList<BlotterItemType> ExcludedTypes => _excludedTypes.ToArray();

        /// <summary>
        /// True only when none of the given types is excluded, so an empty sequence gives true.
        /// Example: with Autochartist excluded, { TradingCentralAlert, Autochartist } gives false.
        /// </summary>
        public bool GetTypeOptionValue( IEnumerable<BlotterItemType> itemTypes )
        {
            return !itemTypes.Any( _excludedTypes.Contains );
        }

        /// <summary>
        /// True turns the types on by removing them from the exclusion set, and false turns them
        /// off by adding them. Changed is raised after the loop even when nothing changed.
        /// </summary>
        public void SetTypeOptionValue( IEnumerable<BlotterItemType> itemTypes, bool value )
        {
            foreach (var itemType in itemTypes)
            {
                if (value)
                    _excludedTypes.Remove( itemType );
                else
                    _excludedTypes.Add( itemType );
            }

            Changed.Raise();
        }

        /// <summary>
        /// Any item type other than TradingCentralAlert or Autochartist throws
        /// NotSupportedException from GetAliasContainer.
        /// </summary>
        public bool GetSymbolAliasValue( BlotterItemType itemType, Common.Domain.Symbols.SymbolAlias symbolAlias )
        {
            var alias = GetAliasContainer( itemType, out var aliasGetter );
            return alias.Contains( aliasGetter( symbolAlias ) );
        }

        /// <summary>
        /// True adds this alias's string for the item type and false removes it. Changed is raised
        /// in both cases.
        /// </summary>
        public void SetSymbolAliasValue( BlotterItemType itemType, Common.Domain.Symbols.SymbolAlias symbolAlias, bool value )
        {
            var alias = GetAliasContainer( itemType, out var aliasGetter );

            if (value)
                alias.Add( aliasGetter( symbolAlias ) );
            else
                alias.Remove( aliasGetter( symbolAlias ) );

            Changed.Raise();
        }

        public event Action Changed;

        /// <summary>
        /// An account counts as enabled only if its login is in the enabled list. A login found in
        /// neither list reads as disabled.
        /// </summary>
        public bool GetAccountEnability( long login )
        {
            return _enabledAccounts.Any( a => a.TraderLogin == login );
        }

        /// <summary>
        /// Moves the account with this login from one list to the other. If the lookup in the
        /// source list gives null, for example when enabling an account that is already enabled,
        /// the method returns early and Changed is not raised.
        /// </summary>
        public void SetAccountEnability( long login, bool value )
        {
            if (value)
            {
                var disabledAccount = _disabledAccounts.SingleOrNull( a => a.TraderLogin == login );

                if (disabledAccount == null)
                    return;

                _disabledAccounts.Remove( disabledAccount );
                _enabledAccounts.Add( disabledAccount );
            }
            else
            {
                var enabledAccount = _enabledAccounts.SingleOrNull( a => a.TraderLogin == login );

                if (enabledAccount == null)
                    return;

                _enabledAccounts.Remove( enabledAccount );
                _disabledAccounts.Add( enabledAccount );
            }

            Changed.Raise();
        }

        /// <summary>
        /// Pairs each supported item type with its alias list and the matching SymbolAlias
        /// property, through the out delegate. Get and Set therefore read and write the same list
        /// with the same kind of string.
        /// </summary>
        private List<string> GetAliasContainer( BlotterItemType itemType, out Func<Common.Domain.Symbols.SymbolAlias, string> aliasGetter )
        {
            switch (itemType)
            {
                case BlotterItemType.TradingCentralAlert:
                    aliasGetter = symbolAlias => symbolAlias.TradingCentralAlias;
                    return _tradingCentralAliases;
                case BlotterItemType.Autochartist:
                    aliasGetter = symbolAlias => symbolAlias.AutochartistAlias;
                    return _autochartistAliases;
                default:
                    throw new NotSupportedException( itemType.ToString() );
            }
        }
    }
}
