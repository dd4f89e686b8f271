/*
 * Builds indicator metadata by reflection from an assembly, a single type, or a stream holding
 * assembly bytes. For each Indicator subclass it reads class-level attributes (indicator settings,
 * levels, group, short name, video, clouds). It then scans public properties twice, once for
 * output series and once for input parameters, validating each as it goes. Any broken rule throws
 * an algo-loading exception, so one bad indicator fails the whole assembly call. The injected
 * time-zone validator is the only instance state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Common.Indicators.Attributes;
using Core.Container.Attributes;
using dorlaTor.API;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Extensions;
using Mobile.CrossDomain;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Metadata;
using Mobile.CrossDomain.NewChartApi;
using Mobile.AlgoModel.PluginSystem;
using Mobile.AlgoModel.PluginSystem.Metadata;
using Mobile.LocalizedStrings;

namespace Mobile.AlgoModel
{
	public class ReflectionMetadataExtractor : IReflectionMetadataExtractor
	{
		private readonly ITimeZoneIdValidator _timeZoneIdValidator;

		public ReflectionMetadataExtractor(ITimeZoneIdValidator timeZoneIdValidator)
		{
			_timeZoneIdValidator = timeZoneIdValidator;
		}

		/// <summary>
		/// Maps every type in the assembly, so the array has one slot per type, with null for types
		/// that are not Indicator subclasses; callers must skip those entries.
		/// </summary>
		public AlgoMetadata[] GetAlgoMetadata(Assembly assembly)
		{
			return assembly
				.GetTypes()
				.Select(GetAlgoMetadata)
				.ToArray();
		}

		public AlgoMetadata GetAlgoMetadata(Type type)
		{
			// Types without a base type, such as interfaces and System.Object, cannot be
			// indicators.
			if (type.BaseType == null)
			{
				return null;
			}

			if (type.IsSubclassOf(typeof(Indicator)))
			{
				return GetIndicatorMetadata(type);
			}

			return null;
		}

		public AlgoMetadata[] GetAlgoMetadata(Stream stream)
		{
			byte[] streamBytes = new byte[stream.Length];
			// The checked cast throws OverflowException for a length beyond int range instead of
			// wrapping to a negative count.
			int length = checked((int) stream.Length);
			int offset = 0;
			int read;
			// Read may return fewer bytes than requested, so this loops until the buffer is full
			// or Read returns 0 at end of stream.
			while (offset < length && (read = stream.Read(streamBytes, offset, length - offset)) > 0)
			{
				offset += read;
			}
			Assembly assembly = Assembly.Load(streamBytes);
			return GetAlgoMetadata(assembly);
		}

		/// <summary>
		/// A missing time zone defaults to "UTC". A given one must pass the injected validator, or
		/// loading fails with the id in the message.
		/// </summary>
		private string GetTimeZone(IndicatorAttribute attribute)
		{
			string timeZone = attribute.TimeZone;
			if (timeZone == null) return "UTC";

			if (!_timeZoneIdValidator.IsValid(timeZone))
			{
				throw AlgoExceptionExtensions.CreateAlgoLoadingException(string.Format(MobileStrings.MetadataExtractor_UnableToLoadAssemblyTimeZone_0_WasNotFound, timeZone), null);
			}

			return timeZone;
		}

		private AccessRights GetAccessRights(IndicatorAttribute attribute)
		{
			AccessRights accessRights = attribute.AccessRights;
			// When the FullAccess flag is set, the result is exactly FullAccess and any other
			// flags combined with it are dropped; otherwise the attribute value is kept unchanged.
			return accessRights.HasFlag(AccessRights.FullAccess) ? AccessRights.FullAccess : accessRights;
		}

		private static Guid GetGuid(Type type)
		{
			GuidAttribute typeAttribute = type.TryGetAttribute<GuidAttribute>();
			// A type without GuidAttribute gives Guid.Empty. A present value must parse, since
			// Guid.Parse throws on a malformed string.
			return typeAttribute != null ? Guid.Parse(typeAttribute.Value) : Guid.Empty;
		}

		private void ValidateLineParameters(LineMetadata[] parameters)
		{
			// Line names must be unique. Two outputs both named "Main" give 1 distinct name
			// against 2 lines, and loading fails.
			if (parameters.Select(metadata => metadata.Type).Distinct().Count() != parameters.Length)
			{
				throw AlgoExceptionExtensions.CreateAlgoLoadingException(MobileStrings.MetadataExtractor_UnableToLoadAssemblyThereAreMoreThan1OutputLineParameterWithTheSameName, null);
			}
		}

		/// <summary>
		/// Only IndicatorAttribute is required. Missing optional attributes fall back to an empty
		/// level array, the Overlays group, a null short name and null video.
		/// </summary>
		public IndicatorMetadata GetIndicatorMetadata(Type type)
		{
			IndicatorAttribute indicatorAttribute = type.TryGetAttribute<IndicatorAttribute>();
			LevelsAttribute levelsAttr = type.TryGetAttribute<LevelsAttribute>();
			GroupAttribute chartIndicatorTypeAttribute = type.TryGetAttribute<GroupAttribute>();
			ShortNameAttribute shortNameAttribute = type.TryGetAttribute<ShortNameAttribute>();

			if (indicatorAttribute == null)
			{
				throw AlgoExceptionExtensions.CreateAlgoLoadingException(string.Format(MobileStrings.MetadataExtractor_UnableToLoadAssemblyThereIsNoIndicatorAttributeOnClass_0, type.Name), null);
			}

			double[] levels = new double[0];
			if (levelsAttr != null)
				levels = levelsAttr.Levels;

			bool isOverlay = indicatorAttribute.IsOverlay;
			bool autoScale = indicatorAttribute.AutoRescale;
			// An overlay's lines count toward autoscaling only if AutoRescale is set; non-overlay
			// lines always count. For example, IsOverlay true with AutoRescale false gives false.
			bool isUsedForAutoScale = !isOverlay || autoScale;

			LineMetadata[] lineParameters = CollectOutputSeries(type, isUsedForAutoScale).ToArray();
			IEnumerable<CloudMetadata> cloudMetadatas = GetClouds(type, lineParameters);
			VideoMetadata videoMetadata = GetVideoMetadata(type);
			ValidateLineParameters(lineParameters);

			IEnumerable<ParameterMetadata> parameters = CollectParameters(type);
			string timeZone = GetTimeZone(indicatorAttribute);
			AccessRights accessRights = GetAccessRights(indicatorAttribute);

			int? scalePrecision = GetScalePrecision(indicatorAttribute);
			AttributeMetadata[] attributeMetadatas = new AttributeMetadata[0];
			// With no Name on the attribute, the indicator takes the assembly's file name without
			// extension.
			return new IndicatorMetadata(indicatorAttribute.Name ?? GetAssemblyFileName(type), timeZone, accessRights,
				parameters, lineParameters, cloudMetadatas, scalePrecision, levels, isOverlay,
				type.FullName, type.Module.Assembly.FullName, GetGuid(type), attributeMetadatas)
			{
				Group = chartIndicatorTypeAttribute?.Group ?? IndicatorGroupType.Overlays,
				Video = videoMetadata,
				ShortName = shortNameAttribute?.Name
			};
		}

		private static int? GetScalePrecision(IndicatorAttribute indicatorAttribute)
		{
			// int.MaxValue marks "no precision set" and becomes null; any other value passes
			// through unchanged.
			return indicatorAttribute.ScalePrecision == int.MaxValue ? (int?) null : indicatorAttribute.ScalePrecision;
		}

		private static string GetAssemblyFileName(Type type)
		{
			// Assemblies loaded from a byte array, as the stream overload does, have an empty
			// Location, hence the fallback to the manifest module's scope name.
			string location = type.Assembly.Location;
			if (string.IsNullOrEmpty(location))
			{
				location = type.Assembly.ManifestModule.ScopeName;
			}
			return Path.GetFileNameWithoutExtension(location);
		}

		private static VideoMetadata GetVideoMetadata(Type type)
		{
			VideoAttribute videoAttribute = type.TryGetAttribute<VideoAttribute>();
			return videoAttribute != null ? new VideoMetadata(videoAttribute.VideoId, videoAttribute.PlaylistId) : null;
		}

		private static IEnumerable<CloudMetadata> GetClouds(Type type, LineMetadata[] lineParameters)
		{
			var cloudAttributes = type.GetCustomAttributes(typeof(CloudAttribute), false).OfType<CloudAttribute>().ToList();
			if (cloudAttributes.IsEmpty())
			{
				return new CloudMetadata[0];
			}
			// Each CloudAttribute becomes a CloudMetadata whose colors stay null when not given.
			// Clouds whose first or second line name matches no collected output line are dropped
			// without error.
			return cloudAttributes
				.Select(attribute => new CloudMetadata(attribute.FirstLineName, attribute.SecondLineName)
					{
						Opacity = attribute.Opacity,
						FirstColor = attribute.FirstColor != null ? attribute.FirstColor.ToColorData(null) : null,
						SecondColor = attribute.SecondColor != null ? attribute.SecondColor.ToColorData(null) : null
					})
				.Where(
					m => lineParameters.Any(l => l.Type == m.FirstLine) && lineParameters.Any(l => l.Type == m.SecondLine))
				.ToArray();
		}

		/// <summary>
		/// Only public properties typed exactly IndicatorDataSeries and marked with OutputAttribute
		/// become lines; others are skipped. Each line keeps the property name as TargetProperty.
		/// </summary>
		private IEnumerable<LineMetadata> CollectOutputSeries(Type type, bool isUsedInAutoRescale)
		{
			List<LineMetadata> lineParameters = new List<LineMetadata>();

			PropertyInfo[] properties = type.GetProperties();

			foreach (PropertyInfo property in properties)
			{
				OutputAttribute outputAttribute = property.TryGetAttribute<OutputAttribute>();
				if (outputAttribute == null || property.PropertyType != typeof(IndicatorDataSeries))
				{
					continue;
				}

				// A qualifying output property with a missing or non-public getter or setter fails
				// loading rather than being skipped.
				if (!HasPublicGetter(property) || !HasPublicSetter(property))
				{
					throw AlgoExceptionExtensions.CreateAlgoLoadingException(string.Format(MobileStrings.MetadataExtractor_UnableToLoadAssemblyOutputDataSeries_0_MustBePublic, property.Name), null);
				}

				// IsHistogram overrides whatever PlotType the attribute declares.
				PlotType plotType = outputAttribute.IsHistogram ? PlotType.Histogram : outputAttribute.PlotType;

				LineMetadata lineMetadata = new LineMetadata
				{
					Type = outputAttribute.Name,
					Color = GetOutputAttributeColor(outputAttribute),
					Style = outputAttribute.LineStyle,
					Thickness = outputAttribute.Thickness,
					TargetProperty = property.Name,
					PlotType = plotType,
					IsUsedInAutoScale = isUsedInAutoRescale
				};

				lineParameters.Add(lineMetadata);
			}
			return lineParameters;
		}

		private static ColorData GetOutputAttributeColor(OutputAttribute outputAttribute)
		{
			// A LineColor value takes precedence over the attribute's Color.
			return outputAttribute.LineColor != null
				? outputAttribute.LineColor.ToColorData(dorlaTor.API.Color.Green)
				: outputAttribute.Color.ToColorData();
		}

		/// <summary>
		/// Every property with a public getter and setter must be an auto-property, detected by
		/// CompilerGeneratedAttribute on its setter. This check applies even to properties without
		/// ParameterAttribute, including output series. Only properties carrying ParameterAttribute
		/// become parameters.
		/// </summary>
		private IEnumerable<ParameterMetadata> CollectParameters(Type type)
		{
			List<ParameterMetadata> parameters = new List<ParameterMetadata>();
			PropertyInfo[] properties = type.GetProperties().Where(propertyInfo => HasPublicSetter(propertyInfo) && HasPublicGetter(propertyInfo)).ToArray();

			foreach (PropertyInfo property in properties)
			{
				if(property.GetSetMethod().TryGetAttribute<CompilerGeneratedAttribute>() == null)
				{
					throw AlgoExceptionExtensions.CreateAlgoLoadingException(string.Format(MobileStrings.MetadataExtractor_UnableToLoadAssemblyParameter_0_MustBeAnAutoProperty, property.Name), null);
				}
				ParameterMetadata parameter = CreateParameterMetadata(property);
				if (parameter != null)
				{
					parameters.Add(parameter);
				}
			}

			// Indexes are assigned after filtering, so they run 0..n-1 in the order GetProperties
			// returned, with no gaps for skipped properties.
			for (int i = 0; i < parameters.Count; ++i)
			{
				parameters[i].Index = i;
			}

			return parameters;
		}

		private static bool HasPublicGetter(PropertyInfo propertyInfo)
		{
			MethodInfo getter = propertyInfo.GetGetMethod();
			return (getter != null && getter.IsPublic);
		}

		private static bool HasPublicSetter(PropertyInfo propertyInfo)
		{
			MethodInfo setter = propertyInfo.GetSetMethod();
			return (setter != null && setter.IsPublic);
		}

		private ParameterMetadata CreateParameterMetadata(PropertyInfo propertyInfo)
		{
			ParameterAttribute parameterAttribute = propertyInfo.TryGetAttribute<ParameterAttribute>();

			if (parameterAttribute == null)
			{
				return null;
			}

			string parameterName = parameterAttribute.Name ?? propertyInfo.Name;
			Type typeOfValue = GetParameterValueType(propertyInfo);
			object defaultValue = GetDefaultValue(propertyInfo, parameterAttribute, typeOfValue);
			double stepValue = GetStepValue(parameterAttribute, typeOfValue);

			return new ParameterMetadata
			{
				FriendlyName = parameterName,
				DefaultValue = defaultValue,
				MinValue = parameterAttribute.MinValue,
				MaxValue = parameterAttribute.MaxValue,
				Step = stepValue,
				PropertyName = propertyInfo.Name,
				ValueType = typeOfValue
			};
		}

		private static double GetStepValue(ParameterAttribute parameterAttribute, Type typeOfValue)
		{
			// A step of zero means unset: doubles get 0.1 and every other type gets 1, so Step 0
			// on an int parameter yields 1. Negative steps fail loading; positive ones pass
			// through.
			double step = Convert.ToDouble(parameterAttribute.Step);
			if (step < 0)
				throw AlgoExceptionExtensions.CreateAlgoLoadingException("Step must be a positive number.", null);
			else if (step == 0)
			{
				if (typeOfValue == typeof(double))
					return 0.1;
				return 1;
			}

			return step;
		}

		private static object GetDefaultValue(PropertyInfo property, ParameterAttribute parameterAttribute, Type typeOfValue)
		{
			object defaultValue = parameterAttribute.DefaultValue;
			if (defaultValue != null)
			{
				return MetaDataExtractorHelper.ChangeType(typeOfValue, defaultValue, property.Name);
			}
			// Without an explicit default, value types start at their zero value. Later checks
			// override that with the default time frame for time-frame types and "Close" for
			// data-series types.
			if (typeOfValue.IsValueType)
			{
				defaultValue = Activator.CreateInstance(typeOfValue);
			}
			if (typeOfValue.IsApiTimeFrame())
			{
				defaultValue = DefaultMetadataValues.DefaultTimeFrame;
			}
			if (typeOfValue == typeof(MovingAverageType))
			{
				defaultValue = (MovingAverageType) defaultValue;
			}
			if (typeOfValue.IsApiDataSeries())
			{
				defaultValue = "Close";
			}
			return defaultValue;
		}

		private static Type GetParameterValueType(PropertyInfo property)
		{
			// Only int, double, string, bool, MovingAverageType, DataSeries and TimeFrame are
			// accepted, each mapped to itself. Any other property type fails loading with its name
			// in the message.
			Type propertyType = property.PropertyType;
			if (propertyType == typeof(int))
			{
				return typeof(int);
			}
			if (propertyType == typeof(double))
			{
				return typeof(double);
			}
			if (propertyType == typeof(string))
			{
				return typeof(string);
			}
			if (propertyType == typeof (bool))
			{
				return typeof (bool);
			}
			if (propertyType == typeof (MovingAverageType))
			{
				return typeof (MovingAverageType);
			}
			if (propertyType == typeof (DataSeries))
			{
				return typeof (DataSeries);
			}
			if (propertyType == typeof(TimeFrame))
			{
				return typeof(TimeFrame);
			}

			throw AlgoExceptionExtensions.CreateAlgoLoadingException(String.Format(MobileStrings.MetadataExtractor_UnableToLoadAssemblyUnsupportedParameterType_0, propertyType.Name), null);
		}
	}
}
