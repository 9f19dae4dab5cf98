/*
 * Supplies System.Text.Json type metadata for Blazor web event argument types, built from explicit
 * getters, setters and writers. Each Create_ method follows one pattern. If
 * TryGetTypeInfoForRuntimeCustomConverter yields an info for the type, that info is used.
 * Otherwise the method builds value, object or array metadata through JsonMetadataServices. Either
 * way it marks this context as the OriginatingResolver. Object types pair a PropInit method, which
 * lists each property with its getter, setter and name, with an optional SerializeHandler that
 * writes the JSON directly. The handlers call one another for nested values: DataTransfer writes
 * Items through the array handler, which writes each element through the item handler.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace MudBlazor;

/// <summary>
/// MudBlazor's custom source generated JSON serialization context for action events.
/// </summary>
[System.Text.Json.Serialization.JsonSerializable(typeof(System.EventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.ChangeEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.ClipboardEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.DragEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.ErrorEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.FocusEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.MouseEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.PointerEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.ProgressEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.TouchEventArgs))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Microsoft.AspNetCore.Components.Web.WheelEventArgs))]
internal sealed partial class WebEventJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    /// <summary>
    /// Builds the metadata for bool from the library's built-in BooleanConverter; the double and
    /// float methods below repeat this shape with DoubleConverter and SingleConverter.
    /// </summary>
    private JsonTypeInfo<bool> Create_Boolean(JsonSerializerOptions options)
    {
        // When this call succeeds, info comes from a converter found for these options and the
        // built-in converter below is not used.
        if (!TryGetTypeInfoForRuntimeCustomConverter<bool>(options, out var info))
        {
            info = JsonMetadataServices.CreateValueInfo<bool>(options, JsonMetadataServices.BooleanConverter);
        }
        // Set on both paths, so the returned info names this context as the resolver that produced
        // it whichever branch ran.
        info.OriginatingResolver = this;
        return info;
    }

    /// <summary>
    /// Same shape as Create_Boolean, only with the double converter.
    /// </summary>
    private JsonTypeInfo<double> Create_Double(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<double>(options, out var info))
        {
            info = JsonMetadataServices.CreateValueInfo<double>(options, JsonMetadataServices.DoubleConverter);
        }
        info.OriginatingResolver = this;
        return info;
    }

    /// <summary>
    /// Same shape again, for float through SingleConverter.
    /// </summary>
    private JsonTypeInfo<float> Create_Single(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<float>(options, out var info))
        {
            info = JsonMetadataServices.CreateValueInfo<float>(options, JsonMetadataServices.SingleConverter);
        }
        info.OriginatingResolver = this;
        return info;
    }

    #region ChangeEventArgs
    /// <summary>
    /// ChangeEventArgs gets no SerializeHandler, so writing it goes through the property metadata
    /// rather than a hand-written writer. Its single Value property is typed object, so the value's
    /// runtime type decides how that property is written.
    /// </summary>
    private JsonTypeInfo<global::Microsoft.AspNetCore.Components.ChangeEventArgs> Create_ChangeEventArgs(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::Microsoft.AspNetCore.Components.ChangeEventArgs>(options, out var info))
        {
            // ObjectCreator uses the parameterless constructor, so reading JSON makes an empty
            // instance and fills it through the setters. The property list is built only when the
            // initializer is invoked; the initializer ignores its argument and uses the captured
            // options.
            JsonObjectInfoValues<global::Microsoft.AspNetCore.Components.ChangeEventArgs> objectInfo = new()
            {
                ObjectCreator = () => new global::Microsoft.AspNetCore.Components.ChangeEventArgs(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => ChangeEventArgsPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };
            info = JsonMetadataServices.CreateObjectInfo<global::Microsoft.AspNetCore.Components.ChangeEventArgs>(options, objectInfo);
            // default here is JsonNumberHandling.Strict, so numbers for this type are neither read
            // from nor written as quoted strings.
            info.NumberHandling = default;
        }
        info.OriginatingResolver = this;
        return info;
    }
    /// <summary>
    /// Returns one entry because only Value is described. The casts in Getter and Setter assume obj
    /// is a ChangeEventArgs, which holds because this entry belongs to that type's metadata.
    /// </summary>
    private static JsonPropertyInfo[] ChangeEventArgsPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[1];
        // PropertyName is the CLR name and JsonPropertyName is null, so the JSON key follows the
        // options' naming policy. For example, the key is "value" under a camel-case policy and
        // "Value" with no policy.
        JsonPropertyInfoValues<object?> info0 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Microsoft.AspNetCore.Components.ChangeEventArgs),
            Converter = null,
            Getter = static obj => ((global::Microsoft.AspNetCore.Components.ChangeEventArgs)obj).Value,
            Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.ChangeEventArgs)obj).Value = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Value",
            JsonPropertyName = null
        };
        // The index must fit the array size set above; adding a property means raising that count
        // as well.
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        return properties;
    }
    #endregion ChangeEventArgs

    #region ClipboardEventArgs
    /// <summary>
    /// ClipboardEventArgs supplies a SerializeHandler, so writing can call
    /// ClipboardEventArgsSerializeHandler directly instead of walking the property metadata.
    /// Reading still relies on ClipboardEventArgsPropInit and the parameterless constructor.
    /// </summary>
    private JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs> Create_ClipboardEventArgs(JsonSerializerOptions options)
    {
        // As in the other Create_ methods, a converter found for the options takes priority and
        // nothing below is built.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs>(options, out var info))
        {
            JsonObjectInfoValues<global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs> objectInfo = new()
            {
                ObjectCreator = () => new global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => ClipboardEventArgsPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = ClipboardEventArgsSerializeHandler
            };
            info = JsonMetadataServices.CreateObjectInfo<global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs>(options, objectInfo);
            info.NumberHandling = default;
        }
        info.OriginatingResolver = this;
        return info;
    }
    /// <summary>
    /// Lists Type as the only property, matching the single field the handler below writes.
    /// </summary>
    private static JsonPropertyInfo[] ClipboardEventArgsPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[1];
        JsonPropertyInfoValues<string?> info0 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs),
            Converter = null,
            Getter = static obj => ((global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs)obj).Type,
            Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs)obj).Type = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Type",
            JsonPropertyName = null
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        return properties;
    }
    /// <summary>
    /// A null instance becomes the JSON literal null. Otherwise an object with one Type entry is
    /// written, and a null Type appears as a null entry rather than being omitted. For example,
    /// Type "paste" gives a string value and a null Type gives null.
    /// </summary>
    private void ClipboardEventArgsSerializeHandler(Utf8JsonWriter writer, global::Microsoft.AspNetCore.Components.Web.ClipboardEventArgs? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }
        // The braces after WriteStartObject only group the property writes; every non-null path
        // reaches WriteEndObject, keeping the writer's nesting balanced.
        writer.WriteStartObject();
        {
            writer.WriteString(PropName_Type, value.Type);
        }
        writer.WriteEndObject();
    }
    #endregion ClipboardEventArgs

    #region DataTransfer
    /// <summary>
    /// DataTransfer has both property metadata and a handler. The handler writes its nested arrays
    /// by calling other handlers rather than handing them back to the serializer.
    /// </summary>
    private JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.DataTransfer> Create_DataTransfer(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::Microsoft.AspNetCore.Components.Web.DataTransfer>(options, out var info))
        {
            JsonObjectInfoValues<global::Microsoft.AspNetCore.Components.Web.DataTransfer> objectInfo = new()
            {
                ObjectCreator = () => new global::Microsoft.AspNetCore.Components.Web.DataTransfer(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => DataTransferPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = DataTransferSerializeHandler
            };
            info = JsonMetadataServices.CreateObjectInfo<global::Microsoft.AspNetCore.Components.Web.DataTransfer>(options, objectInfo);
            info.NumberHandling = default;
        }
        info.OriginatingResolver = this;
        return info;
    }
    /// <summary>
    /// Builds five entries in the order DropEffect, EffectAllowed, Files, Items, Types, the same
    /// order the handler writes them. Files and Types are string arrays and Items is a
    /// DataTransferItem array.
    /// </summary>
    private static JsonPropertyInfo[] DataTransferPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[5];
        JsonPropertyInfoValues<string?> info0 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.DataTransfer),
            Converter = null,
            Getter = static obj => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).DropEffect,
            Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).DropEffect = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "DropEffect",
            JsonPropertyName = null
        };
        // Each info is turned into a JsonPropertyInfo right after it is described, so the array
        // fills in index order 0 to 4.
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        JsonPropertyInfoValues<string?> info1 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.DataTransfer),
            Converter = null,
            Getter = static obj => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).EffectAllowed,
            Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).EffectAllowed = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "EffectAllowed",
            JsonPropertyName = null
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
        JsonPropertyInfoValues<string[]?> info2 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.DataTransfer),
            Converter = null,
            Getter = static obj => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).Files,
            Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).Files = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Files",
            JsonPropertyName = null
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
        // Items is typed DataTransferItem[], so this array type needs metadata of its own, which
        // Create_DataTransferItemArray provides.
        JsonPropertyInfoValues<global::Microsoft.AspNetCore.Components.Web.DataTransferItem[]?> info3 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.DataTransfer),
            Converter = null,
            Getter = static obj => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).Items,
            Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).Items = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Items",
            JsonPropertyName = null
        };
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
        JsonPropertyInfoValues<string[]?> info4 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.DataTransfer),
            Converter = null,
            Getter = static obj => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).Types,
            Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.DataTransfer)obj).Types = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Types",
            JsonPropertyName = null
        };
        properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
        return properties;
    }
    /// <summary>
    /// Writes all five properties in a fixed order and skips none. WriteString turns a null
    /// DropEffect or EffectAllowed into a null entry. The arrays are written by naming each
    /// property and then calling a sibling handler, so a DataTransfer whose Files is null still
    /// emits a Files key with a null value.
    /// </summary>
    private void DataTransferSerializeHandler(Utf8JsonWriter writer, global::Microsoft.AspNetCore.Components.Web.DataTransfer? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        {
            writer.WriteString(PropName_DropEffect, value.DropEffect);
            writer.WriteString(PropName_EffectAllowed, value.EffectAllowed);
            // WritePropertyName must come first because the nested handler writes only a value,
            // either null or an array, never a key.
            writer.WritePropertyName(PropName_Files);
            // StringArraySerializeHandler follows the same rule
            // as DataTransferItemArraySerializeHandler: null gives null, otherwise an array.
            StringArraySerializeHandler(writer, value.Files);
            writer.WritePropertyName(PropName_Items);
            // Items goes through the array handler, which calls DataTransferItemSerializeHandler
            // once per element.
            DataTransferItemArraySerializeHandler(writer, value.Items);
            writer.WritePropertyName(PropName_Types);
            StringArraySerializeHandler(writer, value.Types);
        }
        // Closes the object opened after the null check; skipping it would leave the writer one
        // level deep.
        writer.WriteEndObject();
    }
    #endregion DataTransfer

    #region DataTransferItem
    /// <summary>
    /// Metadata for a single drag item with two string properties, Kind and Type. Reading creates
    /// the item through its parameterless constructor and fills it through the setters.
    /// </summary>
    private JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.DataTransferItem> Create_DataTransferItem(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::Microsoft.AspNetCore.Components.Web.DataTransferItem>(options, out var info))
        {
            JsonObjectInfoValues<global::Microsoft.AspNetCore.Components.Web.DataTransferItem> objectInfo = new()
            {
                ObjectCreator = () => new global::Microsoft.AspNetCore.Components.Web.DataTransferItem(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => DataTransferItemPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = DataTransferItemSerializeHandler
            };
            info = JsonMetadataServices.CreateObjectInfo<global::Microsoft.AspNetCore.Components.Web.DataTransferItem>(options, objectInfo);
            info.NumberHandling = default;
        }
        info.OriginatingResolver = this;
        return info;
    }
    /// <summary>
    /// Two entries, Kind at index 0 and Type at index 1, in the same order the handler writes them.
    /// </summary>
    private static JsonPropertyInfo[] DataTransferItemPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[2];
        JsonPropertyInfoValues<string?> info0 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.DataTransferItem),
            Converter = null,
            Getter = static obj => ((global::Microsoft.AspNetCore.Components.Web.DataTransferItem)obj).Kind,
            Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.DataTransferItem)obj).Kind = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Kind",
            JsonPropertyName = null
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        JsonPropertyInfoValues<string?> info1 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.DataTransferItem),
            Converter = null,
            Getter = static obj => ((global::Microsoft.AspNetCore.Components.Web.DataTransferItem)obj).Type,
            Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.DataTransferItem)obj).Type = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Type",
            JsonPropertyName = null
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
        return properties;
    }
    /// <summary>
    /// Follows the same null rule as the other handlers. For example, an item with Kind "file" and
    /// a null Type writes an object with a string Kind and a null Type.
    /// </summary>
    private void DataTransferItemSerializeHandler(Utf8JsonWriter writer, global::Microsoft.AspNetCore.Components.Web.DataTransferItem? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        {
            writer.WriteString(PropName_Kind, value.Kind);
            writer.WriteString(PropName_Type, value.Type);
        }
        writer.WriteEndObject();
    }
    /// <summary>
    /// Array metadata for DataTransferItem[]: CreateArrayInfo is given DataTransferItem as the
    /// element type, and writing goes through DataTransferItemArraySerializeHandler.
    /// </summary>
    private JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.DataTransferItem[]> Create_DataTransferItemArray(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::Microsoft.AspNetCore.Components.Web.DataTransferItem[]>(options, out var info))
        {
            // ObjectCreator is left null; the serialize handler is the only behaviour supplied for
            // this array type.
            JsonCollectionInfoValues<global::Microsoft.AspNetCore.Components.Web.DataTransferItem[]> arrayInfo = new()
            {
                ObjectCreator = null,
                SerializeHandler = DataTransferItemArraySerializeHandler
            };
            info = JsonMetadataServices.CreateArrayInfo<global::Microsoft.AspNetCore.Components.Web.DataTransferItem>(options, arrayInfo);
            info.NumberHandling = default;
        }
        info.OriginatingResolver = this;
        return info;
    }
    /// <summary>
    /// A null array writes null. Otherwise every element is written in index order, and null
    /// elements become null entries. For example, a filled item followed by null gives an array
    /// holding one object and then null.
    /// </summary>
    private void DataTransferItemArraySerializeHandler(Utf8JsonWriter writer, global::Microsoft.AspNetCore.Components.Web.DataTransferItem[]? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartArray();
        // The loop is bounded by Length, so an empty array writes nothing between the brackets and
        // produces [].
        for (var i = 0; i < value.Length; i++)
        {
            DataTransferItemSerializeHandler(writer, value[i]);
        }
        // Pairs with WriteStartArray on every non-null path, including the empty case.
        writer.WriteEndArray();
    }
    #endregion DataTransferItem

}
