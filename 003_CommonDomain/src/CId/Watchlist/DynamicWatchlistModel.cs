using System;
using System.Linq;
using Common.Domain.Application.Events;
using static Core.Framework.Extension.Extensions.EventExtensions;
using Mobile.LocalizedStrings;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>The model for the Dynamic Watchlists</summary>
    public class DynamicWatchlistModel : IDynamicWatchlistModel
    {
        /// <summary>
        /// The symbols array is kept as given, not copied, so a caller that later mutates it
        /// changes this model without raising the symbols event.
        /// </summary>
        public DynamicWatchlistModel(string key, long id, long version, string name, string brokerName, string[] symbols)
        {
            Key = key;
            Id = id;
            Version = version;
            _name = name;
            BrokerName = brokerName;
            _symbols = symbols;
        }

        private string _name;

        /// <summary>The name of Watchlist</summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Raising only on a real change stops listeners from reacting to assignments that
                // leave the name as it was.
                if (_name == value)
                {
                    return;
                }
                _name = value;
                // Listeners receive the Key, not the new name, so they identify the watchlist and
                // read Name themselves.
                NameChanged?.Raise(Key);
            }
        }

        /// <summary>The broker that owns the Watchlist</summary>
        public string BrokerName { get; }

        private string[] _symbols;

        /// <summary>The symbols of Watchlist</summary>
        public string[] Symbols
        {
            get { return _symbols; }
            set
            {
                // A null assignment is stored as an empty array, so Symbols never becomes null
                // through this setter.
                value = value ?? new string[0];
                // Elements are compared in order, so the same symbols in a new order still count
                // as a change and notify listeners.
                if (_symbols.SequenceEqual(value))
                {
                    return;
                }
                _symbols = value;
                // The event fires after the field is replaced, so listeners already read the new
                // symbols.
                _symbolsChangedEvent.ForEachListener(listener => listener.OnSymbolsChanged(Key));
            }
        }

        /// <summary>Determines if the watchlist is editable</summary>
        public bool IsEditable => true;

        /// <summary>Gets the id</summary>
        public long Id { get; }

        /// <summary>The version</summary>
        public long Version { get; set; }

        /// <summary>Gets the Key</summary>
        public string Key { get; }

        /// <summary>Event that called when the name is changed</summary>
        public event Action<string> NameChanged;

        private readonly Event<ISymbolsChangedEventListener> _symbolsChangedEvent = new Event<ISymbolsChangedEventListener>();

        /// <summary>Occurred after symbols changed</summary>
        public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => _symbolsChangedEvent;

        /// <summary>Event raised when the sort order changes</summary>
        public event Action SortOrderChanged;

        private int _sortOrder;

        /// <summary>Order in which the Watchlist should appear in the views</summary>
        public int SortOrder
        {
            get { return _sortOrder; }
            set
            {
                // An unchanged sort order raises no SortOrderChanged event.
                if (_sortOrder == value)
                {
                    return;
                }
                _sortOrder = value;
                SortOrderChanged?.Raise();
            }
        }
    }
}
