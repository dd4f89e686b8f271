/*
 * Upgrades saved chart settings so that each stored indicator of a known type carries a full set
 * of line styles. RefreshLineStylesForIndicators finds the "ChartSettingsServiceMemento" storage
 * and walks its "Indicators" list. For each indicator it looks up the type id in the hard-coded
 * table from GetStoredIndicatorsMetadata. It then passes that entry's line style defaults,
 * together with whatever styles are already stored, to RegenerateLineStyles. The merged list
 * replaces the indicator's "LineStyles" property in place, so styles already saved are kept and
 * missing ones are filled from the table.
 */
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Persistence;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Core.Mapper;
using JetBrains.Annotations;

using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    /// <summary>
    /// Script for version 3.0.0.1
    /// </summary>
    public class Script3001
    {
        #region Public methods

        /// <summary>
        /// Entry point of the migration step; it returns nothing and changes the retrieved storage
        /// object in place rather than writing anything back through storageCollection. If the
        /// memento storage is absent, or it has no "Indicators" list, the method returns without
        /// any change. Indicators whose type id is not in the table are left exactly as stored.
        /// Running it twice gives the same result, because the second run finds every table-defined
        /// style already present and keeps it.
        /// </summary>
        public static void RefreshLineStylesForIndicators(IStorageCollection storageCollection)
        {
            // TryGetStorage follows the try-pattern: when the key is missing, the whole body is
            // skipped and nothing is created, so a fresh install with no saved chart settings
            // passes through silently.
            if (storageCollection.TryGetStorage("ChartSettingsServiceMemento", out DynamicVariantType storage))
            {
                // The indicators are read as an enumerable of dynamic variant objects; each
                // element is indexed by string keys such as "TypeId" and "LineStyles" below.
                var storedIndicators = storage.GetEnumerableProperty("Indicators");

                // A null result means the memento has no usable indicator list, so there is
                // nothing to upgrade and the method ends here.
                if (storedIndicators == null)
                {
                    // Early exit leaves the storage untouched; no empty "Indicators" property is
                    // added.
                    return;
                }

                // Each stored indicator is handled on its own, and a match or miss for one does
                // not affect the others.
                foreach (var storedIndicator in storedIndicators)
                {
                    // The type id is read through an explicit string cast. A stored value that is
                    // not a string would make this cast fail, so the migration relies on "TypeId"
                    // having been saved as text.
                    var indicatorTypeId = (string)storedIndicator["TypeId"];

                    // GetStoredIndicatorsMetadata builds a new array on every call, so the table
                    // is rebuilt once per stored indicator. The match goes through
                    // EqualsWithIgnoreCase against each entry's Name, which holds the id strings
                    // from the table. SingleOrDefault returns null when nothing matches and throws
                    // InvalidOperationException if two table entries match the same id, so every
                    // id in the table must stay distinct under that comparison.
                    var indicatorMetadata = GetStoredIndicatorsMetadata().SingleOrDefault(
                                                m => m.Name.EqualsWithIgnoreCase(indicatorTypeId));

                    // Only indicators with a table entry are rewritten; unknown types keep
                    // whatever "LineStyles" value they had, including none at all.
                    if (indicatorMetadata != null)
                    {
                        // This guard makes sure the indicator has a "LineStyles" property before
                        // the merge reads it again.
                        if (storedIndicator.GetEnumerableProperty("LineStyles") == null)
                        {
                            // An empty array stands in for an absent list, so the read on the next
                            // step yields a sequence with no elements. RegenerateLineStyles then
                            // treats it as "nothing stored" and produces defaults for every style
                            // in the table entry.
                            storedIndicator["LineStyles"] = new IObjectStorage[0];
                        }

                        // The property is read a second time rather than reused from the guard, so
                        // the value set just above is the one that gets picked up. The table
                        // entry's LineStyles decides which styles appear in the result and in what
                        // order.
                        var lineStyles = RegenerateLineStyles(indicatorMetadata.LineStyles,
                                                              storedIndicator.GetEnumerableProperty("LineStyles"));

                        // The old value is replaced by the merged List<DynamicVariantType>, not by
                        // an IObjectStorage array. After this step the property holds exactly one
                        // item per style named in the table entry.
                        storedIndicator["LineStyles"] = lineStyles;
                    }
                }
            }
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Builds the line style list for one indicator by walking the table's styles in order and,
        /// for each, taking the stored style with the same "Type" or else creating a default from
        /// the table. The result always has the same count and order as lineStyles. Stored styles
        /// whose "Type" is not named in the table are dropped. Worked example: table has "Up" and
        /// "Down"; stored holds "Down" and "Extra". The result is a new "Up" built from table
        /// defaults, then the stored "Down" object unchanged; "Extra" is left out.
        /// </summary>
        private static List<DynamicVariantType> RegenerateLineStyles(
            IEnumerable<LineStyleStoredMetadata> lineStyles, [CanBeNull] IEnumerable<DynamicVariantType> storedLineStyles)
        {
            // A fresh list is returned; the stored sequence is never modified, and kept entries
            // are added to it as the same object references.
            var result = new List<DynamicVariantType>();

            // The stored sequence is materialised once so that it is not re-enumerated for every
            // table style. A null sequence becomes an empty array, which makes every table style
            // take the default branch.
            var storedLightStyles = storedLineStyles?.ToArray() ?? new DynamicVariantType[0];

            // The iteration order here fixes the order of the returned list, so the table's order
            // wins over the order the styles were saved in.
            foreach (var lineStyle in lineStyles)
            {
                // Matching on "Type" uses the string == operator, which is an exact,
                // case-sensitive comparison, unlike the case-insensitive id lookup above; "main"
                // stored would not match "Main" in the table and a default would be created
                // instead. SingleOrDefault throws if two stored styles share the same "Type"
                // value, so duplicates in saved data stop the migration.
                var storedLineStyle = storedLightStyles.SingleOrDefault(s => (string)s["Type"] == lineStyle.Name);

                // A stored style that matches is preferred so that any colour or plot type the
                // user already saved survives the upgrade.
                if (storedLineStyle != null)
                {
                    // The stored object is added as is; none of its fields are reset to table
                    // values.
                    result.Add(storedLineStyle);
                }
                else
                {
                    // The default colour is stored as four separate channel entries rather than as
                    // a single colour value. Every table entry passes 255 as the first argument of
                    // Color.FromArgb, so "Alpha" comes out as 255 for each generated style; for
                    // example, FromArgb(255, 0, 128, 0) gives Alpha 255, Red 0, Green 128, Blue 0.
                    var colorVariant = new DynamicVariantType
                    {
                        { "Alpha", lineStyle.Color.A },
                        { "Red", lineStyle.Color.R },
                        { "Green", lineStyle.Color.G },
                        { "Blue", lineStyle.Color.B }
                    };

                    // The new style uses the same keys the match above reads: "Type" holds the
                    // table name, so a later run finds this style and keeps it. "PlotType" copies
                    // the table's plot type, and "Color" nests the channel object built above.
                    var lineStyleVariant = new DynamicVariantType
                    {
                        { "Type", lineStyle.Name },
                        { "PlotType", lineStyle.PlotType },
                        { "Color", colorVariant }
                    };

                    // Generated defaults land at the same position their table entry holds, mixed
                    // in order with kept stored styles.
                    result.Add(lineStyleVariant);
                }
            }

            // The count always equals the number of table styles passed in; an empty lineStyles
            // sequence would give an empty list whatever was stored.
            return result;
        }

        /// <summary>
        /// Returns the fixed table that decides which indicator types get upgraded and what their
        /// default line styles are. Each entry pairs a type id string with an ordered list of
        /// styles. Each style has a name, an ARGB colour and a trailing number passed as the
        /// constructor's third argument; the table uses the values 0, 1 and 2 there. Style names
        /// must match the "Type" strings in saved data exactly for saved styles to be kept.
        /// </summary>
        private static IndicatorStoredMetadata[] GetStoredIndicatorsMetadata()
        {
            // A new array and new lists are built on every call, so callers can never share or
            // change one another's copy. Adding an indicator type means adding an entry with a
            // distinct id. Reordering an entry's styles changes the order written into migrated
            // settings, and renaming a style turns any saved style of the old name into a dropped
            // one, replaced by a default.
            return new[]
            {
                new IndicatorStoredMetadata("6bf657a0-760e-4812-b1db-9173e512b8c0",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0),
                                                new LineStyleStoredMetadata("Top", Color.FromArgb(255, 255, 0, 0), 0),
                                                new LineStyleStoredMetadata("Bottom", Color.FromArgb(255, 0, 0, 255), 0)
                                            }),
                new IndicatorStoredMetadata("59366c08-e342-4657-b30c-79f48538b842",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Result", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("bcc53904-e029-4028-ac6a-3b8809175faf",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 64, 224, 208), 0)
                                            }),
                new IndicatorStoredMetadata("ddaf45d2-b867-4f5c-97e3-5bf49c52f5c4",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Up", Color.FromArgb(255, 64, 224, 208), 0),
                                                new LineStyleStoredMetadata("Down", Color.FromArgb(255, 255, 0, 0), 0)
                                            }),
                new IndicatorStoredMetadata("a8c4c848-1d93-4eff-a3d9-c70b86b252cc",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 255, 165, 0), 0)
                                            }),
                new IndicatorStoredMetadata("63c30a25-3ce2-4221-a5e8-e94056ec9fe6",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Up", Color.FromArgb(255, 0, 128, 0), 1),
                                                new LineStyleStoredMetadata("Down", Color.FromArgb(255, 255, 0, 0), 1)
                                            }),
                new IndicatorStoredMetadata("73202c6a-a2d4-46de-b15d-88eec9fb971d",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Up", Color.FromArgb(255, 0, 128, 0), 1),
                                                new LineStyleStoredMetadata("Down", Color.FromArgb(255, 255, 0, 0), 1)
                                            }),
                new IndicatorStoredMetadata("9bcf39ad-b307-46a3-893d-2d7e272bf912",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0),
                                                new LineStyleStoredMetadata("Top", Color.FromArgb(255, 0, 128, 0), 0),
                                                new LineStyleStoredMetadata("Bottom", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("9a00d75c-57fc-49ea-8cc9-d13d30812dad",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("2969e7a4-bf6d-448a-bd2d-f6c87bdc6543",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 255, 165, 0), 0)
                                            }),
                new IndicatorStoredMetadata("6277b72b-4317-4d46-9c30-b375c7e43225",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("cff169b4-2a2a-4fa0-a861-5bbcf1fe88cc",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("684898ff-c42e-47ea-8760-84a037b72ea7",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("ADX", Color.FromArgb(255, 64, 224, 208), 0),
                                                new LineStyleStoredMetadata("DI+", Color.FromArgb(255, 0, 128, 0), 0),
                                                new LineStyleStoredMetadata("DI-", Color.FromArgb(255, 255, 0, 0), 0)
                                            }),
                new IndicatorStoredMetadata("19841f6c-6101-4a2c-a493-5269c5c0a9d9",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Top", Color.FromArgb(255, 255, 0, 0), 0),
                                                new LineStyleStoredMetadata("Middle", Color.FromArgb(255, 0, 128, 0), 0),
                                                new LineStyleStoredMetadata("Bottom", Color.FromArgb(255, 0, 0, 255), 0)
                                            }),
                new IndicatorStoredMetadata("c51dc68e-9a87-4cfb-bf86-a9cf72e502cd",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("d61e68f5-b062-44ad-bfdf-746249f7badc",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 64, 224, 208), 0)
                                            }),
                new IndicatorStoredMetadata("6ba25916-4f0c-497b-9019-2ed471dbfe6a",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Low", Color.FromArgb(255, 255, 165, 0), 0),
                                                new LineStyleStoredMetadata("High", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("bff88f9f-1ca5-4dcb-85e7-5693689e7c6c",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 255, 165, 0), 0)
                                            }),
                new IndicatorStoredMetadata("8c2d9098-1b77-4c30-9df8-d2676aa35459",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 255, 165, 0), 0)
                                            }),
                new IndicatorStoredMetadata("73499676-344f-414e-8349-54d5a7bdc1b4",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Tenkan Sen", Color.FromArgb(255, 30, 144, 255), 0),
                                                new LineStyleStoredMetadata("Kijun Sen", Color.FromArgb(255, 220, 20, 60), 0),
                                                new LineStyleStoredMetadata("Chikou Span", Color.FromArgb(255, 0, 250, 154), 0),
                                                new LineStyleStoredMetadata("Senkou Span A", Color.FromArgb(255, 46, 139, 87), 0),
                                                new LineStyleStoredMetadata("Senkou Span B", Color.FromArgb(255, 255, 0, 0), 0)
                                            }),
                new IndicatorStoredMetadata("9fc1d190-8204-45e1-8285-b7425e9a2969",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Intercept", Color.FromArgb(255, 255, 165, 0), 0)
                                            }),
                new IndicatorStoredMetadata("d6aa090e-612f-46b6-9355-ff41d2972790",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("RSquared", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("0d5c74ad-bfd4-493c-86f1-2c46bc371dd8",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Slope", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("66ea044e-f371-4597-8228-4c99c9841f1a",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Histogram", Color.FromArgb(255, 64, 224, 208), 1),
                                                new LineStyleStoredMetadata("MACD", Color.FromArgb(255, 0, 0, 255), 0),
                                                new LineStyleStoredMetadata("Signal", Color.FromArgb(255, 255, 0, 0), 0)
                                            }),
                new IndicatorStoredMetadata("9bcb857c-e03c-48a4-b22d-9919f9112b38",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 64, 224, 208), 1),
                                                new LineStyleStoredMetadata("Signal", Color.FromArgb(255, 255, 0, 0), 0)
                                            }),
                new IndicatorStoredMetadata("dbcd2437-c569-46d6-8c52-77c12a9da978",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("b4a88821-1005-4f31-b17f-4c03097b10d9",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("4e489182-8dfe-4c56-b5a9-8d66f87eaa07",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("5f914ab5-43e5-455a-a2d4-fa1afbad1c33",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("a70c70d3-e4cf-4359-9a8c-a5e2ed0007a9",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("fcc1fa28-e5b1-45c3-80f3-816b47786373",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Result", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("849d300a-c0fb-4d8f-a16d-c283ad96524e",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 2)
                                            }),
                new IndicatorStoredMetadata("b2be4380-3fde-4e60-ac2b-2a3d7c897f0c",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("a55af2bf-a30e-4e8f-925f-ef61c94e7ca2",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("0a542a75-0e81-43ba-ae38-815c4efa20c7",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("4fd26cbf-94be-455d-803a-2ed6ee9c0d41",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("1ae09159-ffb9-420b-9266-9ffd917d019f",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("1ac96612-3ac9-403a-afc6-82c4729ffeda",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("e4853e46-7461-4e29-8a19-68261b99ecc0",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("29912cc3-a806-4650-8d85-6e5bc6587e30",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 64, 224, 208), 0)
                                            }),
                new IndicatorStoredMetadata("09442a06-9e9d-4796-a057-07649a9edb01",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 255, 165, 0), 0)
                                            }),
                new IndicatorStoredMetadata("5227eb65-27c2-462a-8ad8-c7aa2d3614ca",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("%D", Color.FromArgb(255, 255, 0, 0), 0),
                                                new LineStyleStoredMetadata("%K", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("07959e7e-c04b-4228-9c12-44202177eafc",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("5f636f92-acdd-4312-b8b8-f406aaedd7ed",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 64, 224, 208), 0)
                                            }),
                new IndicatorStoredMetadata("5e1b4028-4b4f-4fa2-8af6-60128b49446f",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("8731e035-041f-43d2-b8dd-effabae8b186",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 64, 224, 208), 0)
                                            }),
                new IndicatorStoredMetadata("5a749598-7b0b-42c8-bede-9ac513232708",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("6eec7bd3-e1b6-4f89-969a-75ab49fcac56",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 255, 165, 0), 0)
                                            }),
                new IndicatorStoredMetadata("4c273b0e-f579-4d34-89b9-7f47074dc67d",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("26a77bf0-6944-47fc-99c6-26692e192181",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("c096a446-dd0e-4a77-ba4e-b3b5bc7d4821",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("b258f926-b59f-481a-a070-5a155c2e72bb",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("86ca9bcc-cdf5-4d22-b5ad-557dc290839c",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("2f54ed02-91d8-4f86-9ca6-f85690668c31",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("e39266f4-8311-4f81-99bb-e8973d7fd759",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("aa733eb2-5f1d-4958-acdd-229c8c1e297f",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 64, 224, 208), 0)
                                            }),
                new IndicatorStoredMetadata("344660e2-13d6-4326-a97d-20576fc93316",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 64, 224, 208), 0)
                                            }),
                new IndicatorStoredMetadata("c69394c0-b272-4222-af45-ebfd1884651c",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            }),
                new IndicatorStoredMetadata("b1689df3-6af2-47f7-a5ee-ba503aa8e962",
                                            new List<LineStyleStoredMetadata>
                                            {
                                                new LineStyleStoredMetadata("Main", Color.FromArgb(255, 0, 128, 0), 0)
                                            })
             };
        }

        #endregion
    }
}
