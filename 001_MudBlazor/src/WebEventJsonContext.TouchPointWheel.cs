/*
 * Hand-written System.Text.Json source-generation metadata that lets TouchPoint, TouchPoint arrays
 * and WheelEventArgs be serialized through this context without reflection. TouchPointPropInit
 * describes the seven TouchPoint members with static getters and setters for the metadata-driven
 * path. TouchPointSerializeHandler writes the same seven numbers directly as a fast path.
 * Create_TouchPointArray and Create_WheelEventArgs each build a type info, keep a runtime custom
 * converter when the options supply one, and mark this context as the originating resolver. The
 * array handler hands every element to the TouchPoint handler, so the two always produce the same
 * shape per element.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace MudBlazor;

internal sealed partial class WebEventJsonContext : JsonSerializerContext
{
    /// <summary>
    /// Builds the per-property descriptions the serializer uses when it reads or writes TouchPoint
    /// member by member instead of through TouchPointSerializeHandler. Converter null means each
    /// member uses whatever converter the options resolve for long or double. JsonPropertyName null
    /// means no explicit JSON name override, so the name comes from PropertyName under the options'
    /// rules.
    /// </summary>
    private static JsonPropertyInfo[] TouchPointPropInit(JsonSerializerOptions options)
    {
        // The size must match the seven info blocks below: adding an eighth member without raising
        // this count throws IndexOutOfRangeException on properties[7].
        JsonPropertyInfo[] properties = new JsonPropertyInfo[7];

        // Identifier is the only long member and the six coordinates are double. Each getter and
        // setter casts the incoming object to TouchPoint, so these descriptions only work for
        // TouchPoint instances.
        var info0 = new JsonPropertyInfoValues<long>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(TouchPoint),
            Converter = null,
            Getter = static obj => ((TouchPoint)obj).Identifier,
            Setter = static (obj, value) => ((TouchPoint)obj).Identifier = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Identifier",
            JsonPropertyName = null
        };
        // CreatePropertyInfo binds the description to these options; the other six entries follow
        // the same pattern at indexes 1 to 6.
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

        var info1 = new JsonPropertyInfoValues<double>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(TouchPoint),
            Converter = null,
            Getter = static obj => ((TouchPoint)obj).ScreenX,
            Setter = static (obj, value) => ((TouchPoint)obj).ScreenX = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ScreenX",
            JsonPropertyName = null
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

        var info2 = new JsonPropertyInfoValues<double>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(TouchPoint),
            Converter = null,
            Getter = static obj => ((TouchPoint)obj).ScreenY,
            Setter = static (obj, value) => ((TouchPoint)obj).ScreenY = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ScreenY",
            JsonPropertyName = null
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

        var info3 = new JsonPropertyInfoValues<double>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(TouchPoint),
            Converter = null,
            Getter = static obj => ((TouchPoint)obj).ClientX,
            Setter = static (obj, value) => ((TouchPoint)obj).ClientX = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ClientX",
            JsonPropertyName = null
        };
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

        var info4 = new JsonPropertyInfoValues<double>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(TouchPoint),
            Converter = null,
            Getter = static obj => ((TouchPoint)obj).ClientY,
            Setter = static (obj, value) => ((TouchPoint)obj).ClientY = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ClientY",
            JsonPropertyName = null
        };
        properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

        var info5 = new JsonPropertyInfoValues<double>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(TouchPoint),
            Converter = null,
            Getter = static obj => ((TouchPoint)obj).PageX,
            Setter = static (obj, value) => ((TouchPoint)obj).PageX = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "PageX",
            JsonPropertyName = null
        };
        properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

        var info6 = new JsonPropertyInfoValues<double>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(TouchPoint),
            Converter = null,
            Getter = static obj => ((TouchPoint)obj).PageY,
            Setter = static (obj, value) => ((TouchPoint)obj).PageY = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "PageY",
            JsonPropertyName = null
        };
        properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

        return properties;
    }

    /// <summary>
    /// Writes the object directly with names taken from the PropName_ fields instead of the
    /// property metadata. Renaming a member therefore means changing both TouchPointPropInit and
    /// the matching PropName_ field. The output is one object with seven numeric members in the
    /// order Identifier, ScreenX, ScreenY, ClientX, ClientY, PageX, PageY.
    /// </summary>
    private void TouchPointSerializeHandler(Utf8JsonWriter writer, TouchPoint value)
    {
        // A null element becomes JSON null rather than being skipped, so an array holding a null
        // entry keeps its length in the output.
        if (value is null) {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        writer.WriteNumber(PropName_Identifier, value.Identifier);
        writer.WriteNumber(PropName_ScreenX, value.ScreenX);
        writer.WriteNumber(PropName_ScreenY, value.ScreenY);
        writer.WriteNumber(PropName_ClientX, value.ClientX);
        writer.WriteNumber(PropName_ClientY, value.ClientY);
        writer.WriteNumber(PropName_PageX, value.PageX);
        writer.WriteNumber(PropName_PageY, value.PageY);

        writer.WriteEndObject();
    }

    /// <summary>
    /// If TryGetTypeInfoForRuntimeCustomConverter returns true, the type info it produces is used
    /// as is and only the resolver is set. Otherwise array metadata is built with no ObjectCreator,
    /// because arrays are created by CreateArrayInfo itself.
    /// </summary>
    private JsonTypeInfo<TouchPoint[]> Create_TouchPointArray(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<TouchPoint[]>(options, out JsonTypeInfo<TouchPoint[]>? jsonTypeInfo))
        {
            JsonCollectionInfoValues<TouchPoint[]> objectInfo = new()
            {
                ObjectCreator = null,
                SerializeHandler = TouchPointArraySerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateArrayInfo(options, objectInfo);
            // Default number handling leaves the choice to the options' own setting.
            jsonTypeInfo.NumberHandling = default;
        }

        // Set on both branches, so the info records that this context produced it, whether or not
        // a custom converter was found.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Each element goes through TouchPointSerializeHandler in index order. A two-point array
    /// becomes a JSON array of two seven-number objects, an empty array becomes [], and a null
    /// array becomes null.
    /// </summary>
    private void TouchPointArraySerializeHandler(Utf8JsonWriter writer, TouchPoint[]? value)
    {
        if (value == null) {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        for (int i = 0; i < value.Length; i++) {
            TouchPointSerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }

    /// <summary>
    /// Same flow as the array case, but built as an object. The parameterless constructor serves
    /// deserialization, and the property initializer ignores its argument and calls
    /// WheelEventArgsPropInit with the captured options, only when the serializer asks for property
    /// metadata.
    /// </summary>
    private JsonTypeInfo<WheelEventArgs> Create_WheelEventArgs(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<WheelEventArgs>(options, out JsonTypeInfo<WheelEventArgs>? jsonTypeInfo))
        {
            JsonObjectInfoValues<WheelEventArgs> objectInfo = new()
            {
                ObjectCreator = () => new WheelEventArgs(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => WheelEventArgsPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = WheelEventArgsSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // As with the array info, default number handling defers to the options.
            jsonTypeInfo.NumberHandling = default;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
