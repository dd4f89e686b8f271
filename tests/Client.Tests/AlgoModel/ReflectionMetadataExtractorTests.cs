/*
 * Checks that ReflectionMetadataExtractor builds IndicatorMetadata from the attributes on an
 * indicator type. Name, levels, group and short name come straight from class attributes,
 * parameters and lines come from attributed properties, and values an attribute leaves unset get
 * defaults. SampleIndicator exercises each attribute plus one plain property, and
 * DuplicateLinesIndicator gives two outputs one name so that loading fails.
 */
using System;
using System.Linq;
using Common.Indicators.Attributes;
using dorlaTor.API;
using Mobile.AlgoModel;
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain.Exceptions;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Metadata;
using Xunit;

namespace Client.Tests.AlgoModel
{
    public class ReflectionMetadataExtractorTests
    {
        private readonly ReflectionMetadataExtractor _extractor = new ReflectionMetadataExtractor(new TimeZoneIdValidator());

        public ReflectionMetadataExtractorTests()
        {
            // xUnit creates the class anew for every test, so this runs before each one.
            AlgoExceptionExtensions.Initialize(new AlgoExceptionWrapper());
        }

        [Fact]
        public void IndicatorMetadata_IsReadFromTheAttributes_WithDefaultsForWhatTheIndicatorLeavesOut_AndDuplicateLinesFail()
        {
            // The cast holds because SampleIndicator derives from Indicator.
            var metadata = (IndicatorMetadata) _extractor.GetAlgoMetadata(typeof(SampleIndicator));

            Assert.Equal("Sample", metadata.Name);
            // The Indicator attribute names no time zone, so the default UTC is used.
            Assert.Equal("UTC", metadata.TimeZone);
            // ScalePrecision 3 and the levels 30 and 70 come straight from the attributes, the
            // integer levels read as doubles.
            Assert.Equal(3, metadata.ScalePrecision);
            Assert.Equal(new[] { 30.0, 70.0 }, metadata.Levels);
            Assert.Equal(IndicatorGroupType.Oscillators, metadata.Group);
            Assert.Equal("SMP", metadata.ShortName);

            // Indexes count only the real parameters; the property without a Parameter attribute
            // is skipped. A zero step is 1 for integers and 0.1 for doubles; a data series without
            // a default reads the close prices.
            var parameters = metadata.Parameters.ToArray();
            Assert.Equal(new[] { "Periods", "Deviation", "Source" }, parameters.Select(p => p.PropertyName));
            Assert.Equal(new[] { 0, 1, 2 }, parameters.Select(p => p.Index));
            // Periods keeps its 14, and Deviation, given no DefaultValue, falls back to 0.0.
            Assert.Equal(new object[] { 14, 0.0, "Close" }, parameters.Select(p => p.DefaultValue));
            // The data series parameter gets a step of 1.0 as well.
            Assert.Equal(new[] { 1.0, 0.1, 1.0 }, parameters.Select(p => p.Step));
            // MinValue is carried over as set on the attribute.
            Assert.Equal(1, parameters[0].MinValue);

            // An overlay takes part in auto-scaling only when it asks for it.
            var lines = metadata.Lines.ToArray();
            // Line types are the names in the Output attributes, not the property names Result and
            // Signal.
            Assert.Equal(new[] { "Main", "Signal" }, lines.Select(l => l.Type));
            // SampleIndicator is an overlay with AutoRescale = false, so neither line is in
            // auto-scale; a LineColor does not change that.
            Assert.All(lines, line => Assert.False(line.IsUsedInAutoScale));
            // A type that is no indicator gives null rather than an exception.
            Assert.Null(_extractor.GetAlgoMetadata(typeof(string)));

            // Lines are matched by name, so two outputs of one name fail the load.
            Assert.IsType<AlgoLoadingException>(Record.Exception(() => _extractor.GetAlgoMetadata(typeof(DuplicateLinesIndicator))));
        }

        /// <summary>
        /// Each class attribute maps to one metadata field checked above; the properties cover int,
        /// double and DataSeries parameters, a plain property and two outputs.
        /// </summary>
        [Indicator("Sample", IsOverlay = true, AutoRescale = false, ScalePrecision = 3)]
        [Levels(30, 70)]
        [Group(IndicatorGroupType.Oscillators)]
        [ShortName("SMP")]
        public class SampleIndicator : Indicator
        {
            [Parameter(DefaultValue = 14, MinValue = 1)]
            public int Periods { get; set; }

            /// <summary>
            /// It has no Parameter attribute, so it takes no index, and Deviation gets index 1.
            /// </summary>
            public bool NotAParameter { get; set; }

            [Parameter("Deviation")]
            public double Deviation { get; set; }

            [Parameter]
            public DataSeries Source { get; set; }

            [Output("Main")]
            public IndicatorDataSeries Result { get; set; }

            [Output("Signal", LineColor = "Red")]
            public IndicatorDataSeries Signal { get; set; }

            public override void Calculate(int index)
            {
            }
        }

        /// <summary>
        /// Both outputs are named Main, which the extractor must reject.
        /// </summary>
        [Indicator("Duplicate")]
        public class DuplicateLinesIndicator : Indicator
        {
            [Output("Main")]
            public IndicatorDataSeries First { get; set; }

            [Output("Main")]
            public IndicatorDataSeries Second { get; set; }

            public override void Calculate(int index)
            {
            }
        }
    }
}
