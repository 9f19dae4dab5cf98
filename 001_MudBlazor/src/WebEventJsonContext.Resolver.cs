/*
 * Supplies System.Text.Json type metadata for Blazor web event argument types and for the
 * primitive and array types they contain. The explicit IJsonTypeInfoResolver.GetTypeInfo picks a
 * Create_ method by exact type match. Each Create_ method first asks the options for a registered
 * converter and only otherwise builds metadata from built-in converters or from explicit object
 * and array descriptions. Both paths stamp the result with this context as its originating
 * resolver. Static default options back the context, and static fields hold the pre-encoded names
 * of the event properties.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace MudBlazor
{
	#nullable enable
	#pragma warning disable 618 // https://github.com/dotnet/runtime/issues/108118
	#pragma warning disable CS0169 // The field is never used
	#pragma warning disable SA1005,SA1129,SA1202,SA1206,SA1313 // We can't control the style of the source generator
	/// <summary>
	/// A subset of the System.Text.Json generated serializer for the WASM bootstrapper.
	/// </summary>
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::System.EventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.ChangeEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.DragEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.FocusEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.MouseEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.PointerEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.ProgressEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.TouchEventArgs))]
	[System.Text.Json.Serialization.JsonSerializable(typeof(global::Microsoft.AspNetCore.Components.Web.WheelEventArgs))]
	internal sealed partial class WebEventJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
	{
		// Options given here become this context's Options, which the public GetTypeInfo override
		// queries.
		public WebEventJsonContext(global::System.Text.Json.JsonSerializerOptions options) : base(options) {}

		// Serves callers that ask the context directly rather than through an options chain.
		public override global::System.Text.Json.Serialization.Metadata.JsonTypeInfo GetTypeInfo(global::System.Type type)
		{
			// Resolution goes through the bound options, so it reaches this context's resolver
			// together with any other resolvers configured there.
			Options.TryGetTypeInfo(type, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? typeInfo);
			// The null-forgiving operator only silences the nullable warning; the result is
			// whatever TryGetTypeInfo produced.
			return typeInfo!;
		}

		// Matches by exact Type equality, so a subclass of a listed type does not fall into its
		// base type's branch. For example, typeof(KeyboardEventArgs) reaches only the
		// KeyboardEventArgs branch. Each call builds a new JsonTypeInfo, and the caching is left
		// to the options.
		global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver.GetTypeInfo(global::System.Type type, global::System.Text.Json.JsonSerializerOptions options)
		{
			if (type == typeof(bool))
			{
				return Create_Boolean(options);
			}
			if (type == typeof(double))
			{
				return Create_Double(options);
			}
			if (type == typeof(float))
			{
				return Create_Single(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.ChangeEventArgs))
			{
				return Create_ChangeEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs))
			{
				return Create_ClipboardEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.DataTransfer))
			{
				return Create_DataTransfer(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.DataTransferItem))
			{
				return Create_DataTransferItem(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.DataTransferItem[]))
			{
				return Create_DataTransferItemArray(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.DragEventArgs))
			{
				return Create_DragEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs))
			{
				return Create_ErrorEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.FocusEventArgs))
			{
				return Create_FocusEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs))
			{
				return Create_KeyboardEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.MouseEventArgs))
			{
				return Create_MouseEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.PointerEventArgs))
			{
				return Create_PointerEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.ProgressEventArgs))
			{
				return Create_ProgressEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.TouchEventArgs))
			{
				return Create_TouchEventArgs(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.TouchPoint))
			{
				return Create_TouchPoint(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.TouchPoint[]))
			{
				return Create_TouchPointArray(options);
			}
			if (type == typeof(global::Microsoft.AspNetCore.Components.Web.WheelEventArgs))
			{
				return Create_WheelEventArgs(options);
			}
			// EventArgs is tested after all the more specific event types, although exact equality
			// makes the order of the checks irrelevant to which branch is chosen.
			if (type == typeof(global::System.EventArgs))
			{
				return Create_EventArgs(options);
			}
			if (type == typeof(int))
			{
				return Create_Int32(options);
			}
			if (type == typeof(long))
			{
				return Create_Int64(options);
			}
			if (type == typeof(object))
			{
				return Create_Object(options);
			}
			if (type == typeof(string))
			{
				return Create_String(options);
			}
			if (type == typeof(string[]))
			{
				return Create_StringArray(options);
			}
			// Returning null tells the caller that this resolver does not handle the type, so the
			// options can try another resolver in the chain.
			return null;
		}
		
		// The plain EventArgs contract is an empty JSON object that is read back by calling the
		// parameterless constructor.
		private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.EventArgs> Create_EventArgs(global::System.Text.Json.JsonSerializerOptions options)
		{
			// A converter registered in the options takes precedence, and the object description
			// below is built only when none matches.
			if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.EventArgs>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.EventArgs>? typeInfo))
			{
				var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::System.EventArgs>
				{
					// No parameterized constructor or constructor parameter metadata is provided,
					// so deserialization always calls new EventArgs() and then fills no
					// properties.
					ObjectCreator = () => new global::System.EventArgs(),
					ObjectWithParameterizedConstructorCreator = null,
					PropertyMetadataInitializer = _ => EventArgsPropInit(options),
					ConstructorParameterMetadataInitializer = null,
					SerializeHandler = EventArgsSerializeHandler
				};
				typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::System.EventArgs>(options, objectInfo);
				// A null NumberHandling means the type declares no number handling of its own and
				// follows the options.
				typeInfo.NumberHandling = null;
			}
			// This runs on both paths, including a runtime converter, so every returned info
			// reports this context as its origin.
			typeInfo.OriginatingResolver = this;
			return typeInfo;
		}
		// EventArgs exposes no serializable properties, so the initializer returns an empty array.
		private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] EventArgsPropInit(global::System.Text.Json.JsonSerializerOptions options)
		{
			var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[0];
			return properties;
		}
		// This fast-path writer emits either null or {}, with nothing between the braces.
		private void EventArgsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.EventArgs value)
		{
			if (value == null)
			{
				writer.WriteNullValue();
				return;
			}
			writer.WriteStartObject();
			writer.WriteEndObject();
		}
		
		// Int32, Int64, object and string all follow the same pattern: a registered converter if
		// one matches, otherwise the built-in converter for that type.
		private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> Create_Int32(global::System.Text.Json.JsonSerializerOptions options)
		{
			if (!TryGetTypeInfoForRuntimeCustomConverter<int>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int>? typeInfo))
			{
				typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<int>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.Int32Converter);
			}
			typeInfo.OriginatingResolver = this;
			return typeInfo;
		}
		
		private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<long> Create_Int64(global::System.Text.Json.JsonSerializerOptions options)
		{
			if (!TryGetTypeInfoForRuntimeCustomConverter<long>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<long>? typeInfo))
			{
				typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<long>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.Int64Converter);
			}
			typeInfo.OriginatingResolver = this;
			return typeInfo;
		}
		
		private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<object> Create_Object(global::System.Text.Json.JsonSerializerOptions options)
		{
			if (!TryGetTypeInfoForRuntimeCustomConverter<object>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<object>? typeInfo))
			{
				// The built-in object converter is used when no registered converter matches; its
				// handling of concrete runtime types is decided inside the library.
				typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<object>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.ObjectConverter);
			}
			typeInfo.OriginatingResolver = this;
			return typeInfo;
		}
		
		private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> Create_String(global::System.Text.Json.JsonSerializerOptions options)
		{
			if (!TryGetTypeInfoForRuntimeCustomConverter<string>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string>? typeInfo))
			{
				typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<string>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.StringConverter);
			}
			typeInfo.OriginatingResolver = this;
			return typeInfo;
		}
		
		// The metadata describes an array whose element type is string, because
		// CreateArrayInfo<string> is used.
		private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string[]> Create_StringArray(global::System.Text.Json.JsonSerializerOptions options)
		{
			if (!TryGetTypeInfoForRuntimeCustomConverter<string[]>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string[]>? typeInfo))
			{
				var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<string[]>
				{
					// No creator is needed, because the array converter builds the array itself
					// while reading.
					ObjectCreator = null,
					SerializeHandler = StringArraySerializeHandler
				};
				typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateArrayInfo<string>(options, objectInfo);
				typeInfo.NumberHandling = null;
			}
			typeInfo.OriginatingResolver = this;
			return typeInfo;
		}
		// Writes the elements in index order. A null array becomes null, and each null element is
		// written by WriteStringValue as JSON null, so { "a", null } becomes ["a",null].
		private void StringArraySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, string[] value)
		{
			if (value == null)
			{
				writer.WriteNullValue();
				return;
			}
			writer.WriteStartArray();
			for (int i = 0; i < value.Length; i++)
			{
				writer.WriteStringValue(value[i]);
			}
			writer.WriteEndArray();
		}
		// The property getter returns the shared static options instance, which declares no
		// settings of its own.
		protected override global::System.Text.Json.JsonSerializerOptions GeneratedSerializerOptions { get; } = s_defaultOptions;
		private static readonly global::System.Text.Json.JsonSerializerOptions s_defaultOptions = new()
		{
		};
		
		// Static initializers run in textual order, so this field must stay below
		// s_defaultOptions. Otherwise the copy constructor would receive null and the type
		// initializer would throw. Copying the options keeps this context's options separate from
		// the shared instance.
		private static readonly WebEventJsonContext s_defaultContext = new(new global::System.Text.Json.JsonSerializerOptions(s_defaultOptions));
		// Wraps a matching runtime converter in value metadata, so that converter handles the
		// whole value and no object or array description is built. The method returns false with a
		// null typeInfo when no converter matches.
		private static bool TryGetTypeInfoForRuntimeCustomConverter<TJsonMetadataType>(global::System.Text.Json.JsonSerializerOptions options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<TJsonMetadataType>? typeInfo)
		{
			global::System.Text.Json.Serialization.JsonConverter? runtimeConverter = GetRuntimeConverterForType(typeof(TJsonMetadataType), options);
			if (runtimeConverter != null)
			{
				typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<TJsonMetadataType>(options, runtimeConverter);
				return true;
			}
			typeInfo = null;
			return false;
		}
		private static global::System.Text.Json.Serialization.JsonConverter? GetRuntimeConverterForType(global::System.Type type, global::System.Text.Json.JsonSerializerOptions options)
		{
			// Converters are checked in list order, so the first one whose CanConvert accepts the
			// type wins, even if a later one would also match. Null entries are skipped by the
			// null-conditional call.
			for (int i = 0; i < options.Converters.Count; i++)
			{
				global::System.Text.Json.Serialization.JsonConverter? converter = options.Converters[i];
				if (converter?.CanConvert(type) == true)
				{
					// Validation is turned off here because CanConvert has just returned true for
					// this type.
					return ExpandConverter(type, converter, options, validateCanConvert: false);
				}
			}
			return null;
		}
		// Turns a factory into the concrete converter for the type, and returns a non-factory
		// converter unchanged.
		private static global::System.Text.Json.Serialization.JsonConverter ExpandConverter(global::System.Type type, global::System.Text.Json.Serialization.JsonConverter converter, global::System.Text.Json.JsonSerializerOptions options, bool validateCanConvert = true)
		{
			if (validateCanConvert && !converter.CanConvert(type))
			{
				throw new global::System.InvalidOperationException(string.Format("The converter '{0}' is not compatible with the type '{1}'.", converter.GetType(), type));
			}
			if (converter is global::System.Text.Json.Serialization.JsonConverterFactory factory)
			{
				converter = factory.CreateConverter(type, options)!;
				// A factory that yields null or another factory cannot serve as a final converter,
				// so either case throws InvalidOperationException and no metadata is built.
				if (converter is null || converter is global::System.Text.Json.Serialization.JsonConverterFactory)
				{
					throw new global::System.InvalidOperationException(string.Format("The converter '{0}' cannot return null or a JsonConverterFactory instance.", factory.GetType()));
				}
			}
			return converter;
		}
		// Pre-encoded names let a writer emit property names without escaping them again on each
		// write. The names keep the PascalCase spelling of the event properties.
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Type = global::System.Text.Json.JsonEncodedText.Encode("Type");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_DropEffect = global::System.Text.Json.JsonEncodedText.Encode("DropEffect");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_EffectAllowed = global::System.Text.Json.JsonEncodedText.Encode("EffectAllowed");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Files = global::System.Text.Json.JsonEncodedText.Encode("Files");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Items = global::System.Text.Json.JsonEncodedText.Encode("Items");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Types = global::System.Text.Json.JsonEncodedText.Encode("Types");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Kind = global::System.Text.Json.JsonEncodedText.Encode("Kind");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_DataTransfer = global::System.Text.Json.JsonEncodedText.Encode("DataTransfer");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Detail = global::System.Text.Json.JsonEncodedText.Encode("Detail");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_ScreenX = global::System.Text.Json.JsonEncodedText.Encode("ScreenX");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_ScreenY = global::System.Text.Json.JsonEncodedText.Encode("ScreenY");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_ClientX = global::System.Text.Json.JsonEncodedText.Encode("ClientX");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_ClientY = global::System.Text.Json.JsonEncodedText.Encode("ClientY");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_OffsetX = global::System.Text.Json.JsonEncodedText.Encode("OffsetX");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_OffsetY = global::System.Text.Json.JsonEncodedText.Encode("OffsetY");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_PageX = global::System.Text.Json.JsonEncodedText.Encode("PageX");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_PageY = global::System.Text.Json.JsonEncodedText.Encode("PageY");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_MovementX = global::System.Text.Json.JsonEncodedText.Encode("MovementX");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_MovementY = global::System.Text.Json.JsonEncodedText.Encode("MovementY");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Button = global::System.Text.Json.JsonEncodedText.Encode("Button");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Buttons = global::System.Text.Json.JsonEncodedText.Encode("Buttons");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_CtrlKey = global::System.Text.Json.JsonEncodedText.Encode("CtrlKey");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_ShiftKey = global::System.Text.Json.JsonEncodedText.Encode("ShiftKey");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_AltKey = global::System.Text.Json.JsonEncodedText.Encode("AltKey");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_MetaKey = global::System.Text.Json.JsonEncodedText.Encode("MetaKey");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Message = global::System.Text.Json.JsonEncodedText.Encode("Message");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Filename = global::System.Text.Json.JsonEncodedText.Encode("Filename");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Lineno = global::System.Text.Json.JsonEncodedText.Encode("Lineno");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Colno = global::System.Text.Json.JsonEncodedText.Encode("Colno");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Key = global::System.Text.Json.JsonEncodedText.Encode("Key");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Code = global::System.Text.Json.JsonEncodedText.Encode("Code");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Location = global::System.Text.Json.JsonEncodedText.Encode("Location");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Repeat = global::System.Text.Json.JsonEncodedText.Encode("Repeat");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_IsComposing = global::System.Text.Json.JsonEncodedText.Encode("IsComposing");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_PointerId = global::System.Text.Json.JsonEncodedText.Encode("PointerId");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Width = global::System.Text.Json.JsonEncodedText.Encode("Width");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Height = global::System.Text.Json.JsonEncodedText.Encode("Height");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Pressure = global::System.Text.Json.JsonEncodedText.Encode("Pressure");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_TiltX = global::System.Text.Json.JsonEncodedText.Encode("TiltX");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_TiltY = global::System.Text.Json.JsonEncodedText.Encode("TiltY");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_PointerType = global::System.Text.Json.JsonEncodedText.Encode("PointerType");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_IsPrimary = global::System.Text.Json.JsonEncodedText.Encode("IsPrimary");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_LengthComputable = global::System.Text.Json.JsonEncodedText.Encode("LengthComputable");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Loaded = global::System.Text.Json.JsonEncodedText.Encode("Loaded");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Total = global::System.Text.Json.JsonEncodedText.Encode("Total");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Touches = global::System.Text.Json.JsonEncodedText.Encode("Touches");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_TargetTouches = global::System.Text.Json.JsonEncodedText.Encode("TargetTouches");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_ChangedTouches = global::System.Text.Json.JsonEncodedText.Encode("ChangedTouches");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_Identifier = global::System.Text.Json.JsonEncodedText.Encode("Identifier");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_DeltaX = global::System.Text.Json.JsonEncodedText.Encode("DeltaX");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_DeltaY = global::System.Text.Json.JsonEncodedText.Encode("DeltaY");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_DeltaZ = global::System.Text.Json.JsonEncodedText.Encode("DeltaZ");
		private static readonly global::System.Text.Json.JsonEncodedText PropName_DeltaMode = global::System.Text.Json.JsonEncodedText.Encode("DeltaMode");
	}
}
#pragma warning restore 618
#pragma warning restore CS0169
#pragma warning restore SA1005,SA1129,SA1202,SA1206,SA1313
