/*
 * Describes three browser event argument types and one touch point type to System.Text.Json, so it
 * can serialize and deserialize them without reflection. Each Create_ method returns a type's
 * metadata: either what TryGetTypeInfoForRuntimeCustomConverter supplies, or an object description
 * assembled from a parameterless creator, a lazily run property initializer and a direct write
 * handler. The PropInit methods list each property with static getter and setter lambdas, which
 * deserialization uses after creating an empty instance. The SerializeHandler methods write the
 * same members in a fixed order, using the PropName_ fields for the names.
 */
using System;
using System.Collections.Immutable;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

#nullable disable
namespace MudBlazor
{
    [JsonSerializable(typeof(EventArgs))]
    [JsonSerializable(typeof(ChangeEventArgs))]
    [JsonSerializable(typeof(ClipboardEventArgs))]
    [JsonSerializable(typeof(DragEventArgs))]
    [JsonSerializable(typeof(ErrorEventArgs))]
    [JsonSerializable(typeof(FocusEventArgs))]
    [JsonSerializable(typeof(KeyboardEventArgs))]
    [JsonSerializable(typeof(MouseEventArgs))]
    [JsonSerializable(typeof(PointerEventArgs))]
    [JsonSerializable(typeof(ProgressEventArgs))]
    [JsonSerializable(typeof(TouchEventArgs))]
    [JsonSerializable(typeof(WheelEventArgs))]
    internal sealed partial class WebEventJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes a PointerEventArgs as one JSON object directly, without going through
        /// per-property metadata. The eight pointer-specific members come first, then the mouse
        /// position, button and modifier members, and Type comes last, 26 members in all.
        /// </summary>
        private void PointerEventArgsSerializeHandler(Utf8JsonWriter writer, PointerEventArgs value)
        {
            // A null instance becomes the JSON literal null rather than an empty object, and no
            // property names are written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Every member below is written whatever its value, so a zero Pressure or a false
            // IsPrimary still appears in the output instead of being left out.
            writer.WriteStartObject();

            writer.WriteNumber(PropName_PointerId, value.PointerId);
            writer.WriteNumber(PropName_Width, value.Width);
            writer.WriteNumber(PropName_Height, value.Height);
            writer.WriteNumber(PropName_Pressure, value.Pressure);
            writer.WriteNumber(PropName_TiltX, value.TiltX);
            writer.WriteNumber(PropName_TiltY, value.TiltY);
            // WriteString with a null string writes a JSON null for that property, so a missing
            // PointerType still produces the key.
            writer.WriteString(PropName_PointerType, value.PointerType);
            writer.WriteBoolean(PropName_IsPrimary, value.IsPrimary);
            writer.WriteNumber(PropName_Detail, value.Detail);
            writer.WriteNumber(PropName_ScreenX, value.ScreenX);
            writer.WriteNumber(PropName_ScreenY, value.ScreenY);
            writer.WriteNumber(PropName_ClientX, value.ClientX);
            writer.WriteNumber(PropName_ClientY, value.ClientY);
            writer.WriteNumber(PropName_OffsetX, value.OffsetX);
            writer.WriteNumber(PropName_OffsetY, value.OffsetY);
            writer.WriteNumber(PropName_PageX, value.PageX);
            writer.WriteNumber(PropName_PageY, value.PageY);
            writer.WriteNumber(PropName_MovementX, value.MovementX);
            writer.WriteNumber(PropName_MovementY, value.MovementY);
            writer.WriteNumber(PropName_Button, value.Button);
            writer.WriteNumber(PropName_Buttons, value.Buttons);
            writer.WriteBoolean(PropName_CtrlKey, value.CtrlKey);
            writer.WriteBoolean(PropName_ShiftKey, value.ShiftKey);
            writer.WriteBoolean(PropName_AltKey, value.AltKey);
            writer.WriteBoolean(PropName_MetaKey, value.MetaKey);
            // Type is written last here and in the other two handlers, after the event-specific
            // and modifier members.
            writer.WriteString(PropName_Type, value.Type);

            writer.WriteEndObject();

        }

        /// <summary>
        /// Returns the metadata for ProgressEventArgs, which deserialization and metadata-driven
        /// serialization work from.
        /// </summary>
        private JsonTypeInfo<ProgressEventArgs> Create_ProgressEventArgs(JsonSerializerOptions options)
        {
            // When the helper returns true, the type info it gives back is used unchanged and none
            // of the object description below is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter(options, out JsonTypeInfo<ProgressEventArgs> jsonTypeInfo))
            {
                // Instances are built with the public parameterless constructor and then filled
                // through the property setters, because no parameterized constructor creator is
                // given. Property metadata is built only when the library first runs the
                // initializer, through ProgressEventArgsPropInit with the same options.
                var objectInfo = new JsonObjectInfoValues<ProgressEventArgs>
                {
                    ObjectCreator = static () => new ProgressEventArgs(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ProgressEventArgsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ProgressEventArgsSerializeHandler
                };

                // CreateObjectInfo binds the creator, initializer and write handler to these
                // options.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null here sets no number handling for this type, so the options' own setting
                // applies to Loaded and Total.
                jsonTypeInfo.NumberHandling = null;
            }

            // Marks this context as the resolver that produced the metadata. Both the
            // custom-converter result and the newly built result get this mark.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds one entry per serialized ProgressEventArgs property. The array slots follow the
        /// order LengthComputable, Loaded, Total, Type, which is the same order the write handler
        /// uses.
        /// </summary>
        private static JsonPropertyInfo[] ProgressEventArgsPropInit(JsonSerializerOptions options)
        {
            // The size must equal the number of entries filled below: four here, for slots 0
            // through 3.
            var properties = new JsonPropertyInfo[4];

            // Each entry names the CLR property and leaves JsonPropertyName null, so the JSON name
            // comes from the options' naming policy, if one is set. Converter null means the
            // options supply the converter for bool.
            var info0 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ProgressEventArgs),
                Converter = null,
                Getter = static (obj) => ((ProgressEventArgs)obj).LengthComputable,
                Setter = static (obj, value) => ((ProgressEventArgs)obj).LengthComputable = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LengthComputable",
                JsonPropertyName = null
            };

            // CreatePropertyInfo turns the plain description into a property entry tied to these
            // options.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Loaded and Total are long. A value of 5000000000, which is too big for an int, still
            // round-trips through these getters and setters.
            var info1 = new JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ProgressEventArgs),
                Converter = null,
                Getter = static (obj) => ((ProgressEventArgs)obj).Loaded,
                Setter = static (obj, value) => ((ProgressEventArgs)obj).Loaded = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Loaded",
                JsonPropertyName = null
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ProgressEventArgs),
                Converter = null,
                Getter = static (obj) => ((ProgressEventArgs)obj).Total,
                Setter = static (obj, value) => ((ProgressEventArgs)obj).Total = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Total",
                JsonPropertyName = null
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            // Type is a reference-typed string, so its setter may receive null when the JSON holds
            // null for this property.
            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ProgressEventArgs),
                Converter = null,
                Getter = static (obj) => ((ProgressEventArgs)obj).Type,
                Setter = static (obj, value) => ((ProgressEventArgs)obj).Type = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            return properties;
        }
        /// <summary>
        /// Writes a ProgressEventArgs as a four-member object. For example, LengthComputable true,
        /// Loaded 50, Total 100 and Type "progress" come out as true, 50, 100 and "progress", in
        /// that order, under the PropName_ names.
        /// </summary>
        private void ProgressEventArgsSerializeHandler(Utf8JsonWriter writer, ProgressEventArgs value)
        {
            // A null instance is written as the JSON literal null.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            writer.WriteBoolean(PropName_LengthComputable, value.LengthComputable);
            writer.WriteNumber(PropName_Loaded, value.Loaded);
            writer.WriteNumber(PropName_Total, value.Total);
            writer.WriteString(PropName_Type, value.Type);

            writer.WriteEndObject();

        }

        /// <summary>
        /// Returns the metadata for TouchEventArgs in the same way as for ProgressEventArgs. The
        /// property entries come from TouchEventArgsPropInit and direct writing goes through
        /// TouchEventArgsSerializeHandler.
        /// </summary>
        private JsonTypeInfo<TouchEventArgs> Create_TouchEventArgs(JsonSerializerOptions options)
        {
            // A type info from the custom-converter helper replaces everything built inside this
            // branch.
            if (!TryGetTypeInfoForRuntimeCustomConverter(options, out JsonTypeInfo<TouchEventArgs> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<TouchEventArgs>
                {
                    ObjectCreator = static () => new TouchEventArgs(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => TouchEventArgsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = TouchEventArgsSerializeHandler
                };

                // Builds the object metadata. Creation uses the parameterless TouchEventArgs
                // constructor, and members are then filled through the setters.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Lists the nine TouchEventArgs properties. Slots 0 to 8 run Detail, the three touch
        /// arrays, the four modifier flags and then Type, which matches the write handler's order.
        /// </summary>
        private static JsonPropertyInfo[] TouchEventArgsPropInit(JsonSerializerOptions options)
        {
            // Nine slots, one for each info0 to info8 below. Adding or removing a property means
            // changing this size and the slot numbers together.
            var properties = new JsonPropertyInfo[9];

            // Detail is a long, taken and set directly through the static lambdas.
            var info0 = new JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TouchEventArgs),
                Converter = null,
                Getter = static (obj) => ((TouchEventArgs)obj).Detail,
                Setter = static (obj, value) => ((TouchEventArgs)obj).Detail = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Detail",
                JsonPropertyName = null
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Touches is a TouchPoint array with no converter set here, so its elements are
            // handled through the options' metadata for TouchPoint, which Create_TouchPoint
            // supplies.
            var info1 = new JsonPropertyInfoValues<TouchPoint[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TouchEventArgs),
                Converter = null,
                Getter = static (obj) => ((TouchEventArgs)obj).Touches,
                Setter = static (obj, value) => ((TouchEventArgs)obj).Touches = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Touches",
                JsonPropertyName = null
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            // TargetTouches is described in the same way as Touches. Each array property gets its
            // own getter and setter, so the three lists stay separate.
            var info2 = new JsonPropertyInfoValues<TouchPoint[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TouchEventArgs),
                Converter = null,
                Getter = static (obj) => ((TouchEventArgs)obj).TargetTouches,
                Setter = static (obj, value) => ((TouchEventArgs)obj).TargetTouches = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TargetTouches",
                JsonPropertyName = null
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            // ChangedTouches is the third TouchPoint array and fills slot 3.
            var info3 = new JsonPropertyInfoValues<TouchPoint[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TouchEventArgs),
                Converter = null,
                Getter = static (obj) => ((TouchEventArgs)obj).ChangedTouches,
                Setter = static (obj, value) => ((TouchEventArgs)obj).ChangedTouches = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ChangedTouches",
                JsonPropertyName = null
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            // The four modifier flags fill slots 4 to 7 in the order Ctrl, Shift, Alt, Meta, which
            // is the order of the writes in the handler.
            var info4 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TouchEventArgs),
                Converter = null,
                Getter = static (obj) => ((TouchEventArgs)obj).CtrlKey,
                Setter = static (obj, value) => ((TouchEventArgs)obj).CtrlKey = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CtrlKey",
                JsonPropertyName = null
            };

            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TouchEventArgs),
                Converter = null,
                Getter = static (obj) => ((TouchEventArgs)obj).ShiftKey,
                Setter = static (obj, value) => ((TouchEventArgs)obj).ShiftKey = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ShiftKey",
                JsonPropertyName = null
            };

            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            var info6 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TouchEventArgs),
                Converter = null,
                Getter = static (obj) => ((TouchEventArgs)obj).AltKey,
                Setter = static (obj, value) => ((TouchEventArgs)obj).AltKey = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AltKey",
                JsonPropertyName = null
            };

            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TouchEventArgs),
                Converter = null,
                Getter = static (obj) => ((TouchEventArgs)obj).MetaKey,
                Setter = static (obj, value) => ((TouchEventArgs)obj).MetaKey = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MetaKey",
                JsonPropertyName = null
            };

            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            // Type is the last property, in slot 8, just as it is the last member the handler
            // writes.
            var info8 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TouchEventArgs),
                Converter = null,
                Getter = static (obj) => ((TouchEventArgs)obj).Type,
                Setter = static (obj, value) => ((TouchEventArgs)obj).Type = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null
            };

            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            return properties;
        }
        /// <summary>
        /// Writes a TouchEventArgs as one object. The scalar and flag members are written inline,
        /// and each TouchPoint array is written through TouchPointArraySerializeHandler.
        /// </summary>
        private void TouchEventArgsSerializeHandler(Utf8JsonWriter writer, TouchEventArgs value)
        {
            // A null TouchEventArgs is written as JSON null and none of the arrays are visited.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // Detail comes first, before the arrays, matching slot 0 of the property list.
            writer.WriteNumber(PropName_Detail, value.Detail);
            // The property name has to be written before the helper call so that the array the
            // helper writes becomes this property's value inside the open object.
            writer.WritePropertyName(PropName_Touches);
            TouchPointArraySerializeHandler(writer, value.Touches);
            writer.WritePropertyName(PropName_TargetTouches);
            TouchPointArraySerializeHandler(writer, value.TargetTouches);
            // Each of the three arrays follows the same pattern of name first and then value.
            // Dropping a WritePropertyName would put an unnamed value inside the object.
            writer.WritePropertyName(PropName_ChangedTouches);
            TouchPointArraySerializeHandler(writer, value.ChangedTouches);
            writer.WriteBoolean(PropName_CtrlKey, value.CtrlKey);
            writer.WriteBoolean(PropName_ShiftKey, value.ShiftKey);
            writer.WriteBoolean(PropName_AltKey, value.AltKey);
            writer.WriteBoolean(PropName_MetaKey, value.MetaKey);
            // Type closes the member list, and WriteEndObject below then ends the object that
            // WriteStartObject opened.
            writer.WriteString(PropName_Type, value.Type);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Returns the metadata for a single TouchPoint. The touch array properties depend on it
        /// for their elements, and it builds its property list through TouchPointPropInit.
        /// </summary>
        private JsonTypeInfo<TouchPoint> Create_TouchPoint(JsonSerializerOptions options)
        {
            // As with the other types, a result from the custom-converter helper is used in place
            // of the built description.
            if (!TryGetTypeInfoForRuntimeCustomConverter(options, out JsonTypeInfo<TouchPoint> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<TouchPoint>
                {
                    ObjectCreator = static () => new TouchPoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => TouchPointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = TouchPointSerializeHandler
                };

                // The TouchPoint description uses the parameterless constructor, leaves number
                // handling to the options, and writes directly through TouchPointSerializeHandler.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Records this context as the origin of the TouchPoint metadata before returning it,
            // on both the built path and the custom-converter path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
