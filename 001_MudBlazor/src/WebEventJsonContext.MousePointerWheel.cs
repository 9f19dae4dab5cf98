/*
 * Supplies explicit System.Text.Json metadata for MouseEventArgs, PointerEventArgs and
 * WheelEventArgs, as part of the partial WebEventJsonContext. Each Create_ method keeps metadata
 * built from a converter registered on the options if there is one. Otherwise it builds object
 * info from a parameterless creator, a property initializer and a serialize handler. The pointer
 * and wheel property initializers put their own members first and then copy the 18 entries from
 * MouseEventArgsPropInit after them, so the mouse array's length and order are shared by all three
 * types. The serialize handlers write through PropName_ fields defined elsewhere in the partial
 * class, in the same order as the property arrays.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Components.Web;

namespace MudBlazor
{
    internal sealed partial class WebEventJsonContext : JsonSerializerContext
    {
        #region MouseEventArgs

        /// <summary>
        /// Builds the metadata for MouseEventArgs, following the same steps as
        /// Create_DragEventArgs: a converter registered on the options wins, and the resolver is
        /// stamped on both paths.
        /// </summary>
        private JsonTypeInfo<MouseEventArgs> Create_MouseEventArgs(JsonSerializerOptions options)
        {
            // The out parameter holds usable metadata only when this returns true. On false, the
            // branch below assigns it, so jsonTypeInfo is never null by the time
            // OriginatingResolver is set.
            if (!TryGetTypeInfoForRuntimeCustomConverter<MouseEventArgs>(options, out JsonTypeInfo<MouseEventArgs>? jsonTypeInfo))
            {
                // ObjectCreator gives reading a parameterless way to make the instance that the
                // property setters then fill. Because the parameterized creator and constructor
                // parameters are null, no constructor arguments are bound from JSON. The property
                // initializer ignores its argument and captures options, so it builds its array
                // from the same options this type info is created with.
                JsonObjectInfoValues<MouseEventArgs> objectInfo = new()
                {
                    ObjectCreator = static () => new MouseEventArgs(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => MouseEventArgsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = MouseEventArgsSerializeHandler
                };

                // CreateObjectInfo combines the creator, the property initializer and
                // MouseEventArgsSerializeHandler into one type info bound to these options.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<MouseEventArgs>(options, objectInfo);
                // Null sets no number handling at the type level, so whatever the options specify
                // still applies to the numeric properties.
                jsonTypeInfo.NumberHandling = null;
            }

            // The assignment sits outside the if so that it also covers converter-based metadata.
            // Moving it into the branch would leave that path without this context as its
            // resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// 18 slots, indexes 0 to 17, in the order MouseEventArgsSerializeHandler writes them.
        /// PointerEventArgsPropInit and WheelEventArgsPropInit append these same entries.
        /// </summary>
        private static JsonPropertyInfo[] MouseEventArgsPropInit(JsonSerializerOptions options)
        {
            // The size must equal the 18 assignments below. PointerEventArgsPropInit and
            // WheelEventArgsPropInit copy this whole array at offsets 8 and 4 into arrays of 26
            // and 22 slots. Adding an entry here therefore means growing both of those arrays, or
            // their CopyTo call throws because the destination is too short.
            var properties = new JsonPropertyInfo[18];

            // Each entry pairs a typed getter and setter with the property's name.
            // JsonPropertyName null means the JSON name is derived from PropertyName under the
            // options' naming policy. Converter null lets the options supply the converter for the
            // property's type, here long.
            JsonPropertyInfoValues<long> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).Detail,
                Setter = static (obj, value) => ((MouseEventArgs)obj).Detail = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Detail",
                JsonPropertyName = null
            };
            // CreatePropertyInfo turns the values into a JsonPropertyInfo bound to these options.
            // The index written to fixes the entry's position, and that position must match the
            // write order in MouseEventArgsSerializeHandler.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Slots 1 to 10 are all double properties declared on MouseEventArgs and differ only
            // in accessor and name. In the example, ClientX 12.5 and ClientY 40 are set back
            // through the setters in slots 3 and 4.
            JsonPropertyInfoValues<double> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).ScreenX,
                Setter = static (obj, value) => ((MouseEventArgs)obj).ScreenX = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ScreenX",
                JsonPropertyName = null
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            JsonPropertyInfoValues<double> info2 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).ScreenY,
                Setter = static (obj, value) => ((MouseEventArgs)obj).ScreenY = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ScreenY",
                JsonPropertyName = null
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            JsonPropertyInfoValues<double> info3 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).ClientX,
                Setter = static (obj, value) => ((MouseEventArgs)obj).ClientX = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ClientX",
                JsonPropertyName = null
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            JsonPropertyInfoValues<double> info4 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).ClientY,
                Setter = static (obj, value) => ((MouseEventArgs)obj).ClientY = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ClientY",
                JsonPropertyName = null
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            JsonPropertyInfoValues<double> info5 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).OffsetX,
                Setter = static (obj, value) => ((MouseEventArgs)obj).OffsetX = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OffsetX",
                JsonPropertyName = null
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            JsonPropertyInfoValues<double> info6 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).OffsetY,
                Setter = static (obj, value) => ((MouseEventArgs)obj).OffsetY = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OffsetY",
                JsonPropertyName = null
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            JsonPropertyInfoValues<double> info7 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).PageX,
                Setter = static (obj, value) => ((MouseEventArgs)obj).PageX = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PageX",
                JsonPropertyName = null
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            JsonPropertyInfoValues<double> info8 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).PageY,
                Setter = static (obj, value) => ((MouseEventArgs)obj).PageY = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PageY",
                JsonPropertyName = null
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            JsonPropertyInfoValues<double> info9 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).MovementX,
                Setter = static (obj, value) => ((MouseEventArgs)obj).MovementX = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MovementX",
                JsonPropertyName = null
            };
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);

            JsonPropertyInfoValues<double> info10 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).MovementY,
                Setter = static (obj, value) => ((MouseEventArgs)obj).MovementY = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MovementY",
                JsonPropertyName = null
            };
            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);

            // Button and Buttons are long, like Detail in slot 0. The example's Buttons value of 1
            // is written as a plain integer and restored through the slot 12 setter.
            JsonPropertyInfoValues<long> info11 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).Button,
                Setter = static (obj, value) => ((MouseEventArgs)obj).Button = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Button",
                JsonPropertyName = null
            };
            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);

            JsonPropertyInfoValues<long> info12 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).Buttons,
                Setter = static (obj, value) => ((MouseEventArgs)obj).Buttons = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Buttons",
                JsonPropertyName = null
            };
            properties[12] = JsonMetadataServices.CreatePropertyInfo(options, info12);

            // Slots 13 to 16 are the four bool key flags. CtrlKey true in the example comes back
            // through this setter, and the other three stay false.
            JsonPropertyInfoValues<bool> info13 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).CtrlKey,
                Setter = static (obj, value) => ((MouseEventArgs)obj).CtrlKey = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CtrlKey",
                JsonPropertyName = null
            };
            properties[13] = JsonMetadataServices.CreatePropertyInfo(options, info13);

            JsonPropertyInfoValues<bool> info14 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).ShiftKey,
                Setter = static (obj, value) => ((MouseEventArgs)obj).ShiftKey = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ShiftKey",
                JsonPropertyName = null
            };
            properties[14] = JsonMetadataServices.CreatePropertyInfo(options, info14);

            JsonPropertyInfoValues<bool> info15 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).AltKey,
                Setter = static (obj, value) => ((MouseEventArgs)obj).AltKey = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AltKey",
                JsonPropertyName = null
            };
            properties[15] = JsonMetadataServices.CreatePropertyInfo(options, info15);

            JsonPropertyInfoValues<bool> info16 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).MetaKey,
                Setter = static (obj, value) => ((MouseEventArgs)obj).MetaKey = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MetaKey",
                JsonPropertyName = null
            };
            properties[16] = JsonMetadataServices.CreatePropertyInfo(options, info16);

            // Type is the only reference-typed entry. The null-forgiving operator on its setter
            // only silences the nullable warning and does not reject a null value.
            JsonPropertyInfoValues<string> info17 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(MouseEventArgs),
                Converter = null,
                Getter = static obj => ((MouseEventArgs)obj).Type,
                Setter = static (obj, value) => ((MouseEventArgs)obj).Type = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null
            };
            properties[17] = JsonMetadataServices.CreatePropertyInfo(options, info17);

            // Each call builds new JsonPropertyInfo objects. The copies taken by the pointer and
            // wheel initializers are therefore separate instances from those used by
            // MouseEventArgs itself.
            return properties;
        }

        /// <summary>
        /// Writes all 18 properties in the order of MouseEventArgsPropInit.
        /// </summary>
        private void MouseEventArgsSerializeHandler(Utf8JsonWriter writer, MouseEventArgs? value)
        {
            // A null event becomes a JSON null, like the other handlers of this context.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // The object is written in one pass with no conditional members, so every property
            // appears even when it holds its default of 0, false or null.
            writer.WriteStartObject();

            // Each value goes through WriteNumber with its own type: long for Detail, Button and
            // Buttons, and double for the rest. For the example click this writes Detail 1,
            // ClientX 12.5, ClientY 40 and Buttons 1, with every other number as 0.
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
            // WriteString with a null string writes a JSON null as the value rather than skipping
            // the property.
            writer.WriteString(PropName_Type, value.Type);

            writer.WriteEndObject();
        }

        #endregion

        #region PointerEventArgs

        /// <summary>
        /// Builds the metadata for PointerEventArgs, following the same steps as
        /// Create_DragEventArgs: a converter registered on the options wins, and the resolver is
        /// stamped on both paths.
        /// </summary>
        private JsonTypeInfo<PointerEventArgs> Create_PointerEventArgs(JsonSerializerOptions options)
        {
            // Same flow as Create_MouseEventArgs with the PointerEventArgs types. A true result
            // keeps the converter-based info; otherwise the object info below is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<PointerEventArgs>(options, out JsonTypeInfo<PointerEventArgs>? jsonTypeInfo))
            {
                // ObjectCreator makes a PointerEventArgs for reading, with no constructor
                // parameters bound. The initializer again discards its argument and captures
                // options, so the 26-slot array is built against the same options.
                JsonObjectInfoValues<PointerEventArgs> objectInfo = new()
                {
                    ObjectCreator = static () => new PointerEventArgs(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => PointerEventArgsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = PointerEventArgsSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<PointerEventArgs>(options, objectInfo);
                // Null leaves number handling for the pointer's float, long and double properties
                // to the options.
                jsonTypeInfo.NumberHandling = null;
            }

            // Assigned after the branch, so both the converter path and the built object info
            // record this context as their resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// 26 slots: the eight pointer properties at 0 to 7, in the order
        /// PointerEventArgsSerializeHandler writes them, then the 18 MouseEventArgs entries.
        /// </summary>
        private static JsonPropertyInfo[] PointerEventArgsPropInit(JsonSerializerOptions options)
        {
            // 26 = 8 pointer entries plus 18 mouse entries copied in at offset 8. Slots 0 to 7
            // hold the PointerEventArgs-declared members and slots 8 to 25 the MouseEventArgs
            // ones.
            var properties = new JsonPropertyInfo[26];

            // Pointer entries name PointerEventArgs as their declaring type and cast to it in
            // their accessors. PointerId is long, like Detail.
            JsonPropertyInfoValues<long> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PointerEventArgs),
                Converter = null,
                Getter = static obj => ((PointerEventArgs)obj).PointerId,
                Setter = static (obj, value) => ((PointerEventArgs)obj).PointerId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointerId",
                JsonPropertyName = null
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Width through TiltY, slots 1 to 5, are float. With Converter null, they are read and
            // written by the float converter the options provide.
            JsonPropertyInfoValues<float> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PointerEventArgs),
                Converter = null,
                Getter = static obj => ((PointerEventArgs)obj).Width,
                Setter = static (obj, value) => ((PointerEventArgs)obj).Width = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Width",
                JsonPropertyName = null
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            JsonPropertyInfoValues<float> info2 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PointerEventArgs),
                Converter = null,
                Getter = static obj => ((PointerEventArgs)obj).Height,
                Setter = static (obj, value) => ((PointerEventArgs)obj).Height = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Height",
                JsonPropertyName = null
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            JsonPropertyInfoValues<float> info3 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PointerEventArgs),
                Converter = null,
                Getter = static obj => ((PointerEventArgs)obj).Pressure,
                Setter = static (obj, value) => ((PointerEventArgs)obj).Pressure = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Pressure",
                JsonPropertyName = null
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            JsonPropertyInfoValues<float> info4 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PointerEventArgs),
                Converter = null,
                Getter = static obj => ((PointerEventArgs)obj).TiltX,
                Setter = static (obj, value) => ((PointerEventArgs)obj).TiltX = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TiltX",
                JsonPropertyName = null
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            JsonPropertyInfoValues<float> info5 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PointerEventArgs),
                Converter = null,
                Getter = static obj => ((PointerEventArgs)obj).TiltY,
                Setter = static (obj, value) => ((PointerEventArgs)obj).TiltY = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TiltY",
                JsonPropertyName = null
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            // PointerType is a string and is stored as read, with the same null-forgiving setter
            // as Type.
            JsonPropertyInfoValues<string> info6 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PointerEventArgs),
                Converter = null,
                Getter = static obj => ((PointerEventArgs)obj).PointerType,
                Setter = static (obj, value) => ((PointerEventArgs)obj).PointerType = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointerType",
                JsonPropertyName = null
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            // IsPrimary is the last pointer-declared entry. It fills slot 7, just before the
            // offset where the mouse entries are copied.
            JsonPropertyInfoValues<bool> info7 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PointerEventArgs),
                Converter = null,
                Getter = static obj => ((PointerEventArgs)obj).IsPrimary,
                Setter = static (obj, value) => ((PointerEventArgs)obj).IsPrimary = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsPrimary",
                JsonPropertyName = null
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            // The inherited members follow, built by MouseEventArgsPropInit and declared on
            // MouseEventArgs, as in DragEventArgsPropInit.
            MouseEventArgsPropInit(options).CopyTo(properties, 8);

            // All 26 slots are set on return: 0 to 7 here and 8 to 25 from the copy. A shorter
            // mouse array would leave null slots at the end, and a longer one makes CopyTo throw.
            return properties;
        }

        #endregion

        #region WheelEventArgs

        /// <summary>
        /// 22 slots: the four wheel deltas at 0 to 3, then the 18 MouseEventArgs entries, in the
        /// order WheelEventArgsSerializeHandler writes them.
        /// </summary>
        private static JsonPropertyInfo[] WheelEventArgsPropInit(JsonSerializerOptions options)
        {
            // 22 = 4 wheel entries plus 18 mouse entries copied in at offset 4. This matches the
            // 22 writes in WheelEventArgsSerializeHandler.
            var properties = new JsonPropertyInfo[22];

            // DeltaX, DeltaY and DeltaZ are double and occupy slots 0 to 2, declared on
            // WheelEventArgs.
            JsonPropertyInfoValues<double> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(WheelEventArgs),
                Converter = null,
                Getter = static obj => ((WheelEventArgs)obj).DeltaX,
                Setter = static (obj, value) => ((WheelEventArgs)obj).DeltaX = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DeltaX",
                JsonPropertyName = null
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            JsonPropertyInfoValues<double> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(WheelEventArgs),
                Converter = null,
                Getter = static obj => ((WheelEventArgs)obj).DeltaY,
                Setter = static (obj, value) => ((WheelEventArgs)obj).DeltaY = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DeltaY",
                JsonPropertyName = null
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            JsonPropertyInfoValues<double> info2 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(WheelEventArgs),
                Converter = null,
                Getter = static obj => ((WheelEventArgs)obj).DeltaZ,
                Setter = static (obj, value) => ((WheelEventArgs)obj).DeltaZ = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DeltaZ",
                JsonPropertyName = null
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            // DeltaMode is long and is the last wheel-declared entry, at slot 3, just before the
            // copy offset.
            JsonPropertyInfoValues<long> info3 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(WheelEventArgs),
                Converter = null,
                Getter = static obj => ((WheelEventArgs)obj).DeltaMode,
                Setter = static (obj, value) => ((WheelEventArgs)obj).DeltaMode = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DeltaMode",
                JsonPropertyName = null
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            // The inherited members follow, built by MouseEventArgsPropInit and declared on
            // MouseEventArgs, as in DragEventArgsPropInit.
            MouseEventArgsPropInit(options).CopyTo(properties, 4);

            // All 22 slots are set on return: 0 to 3 here and 4 to 21 from the mouse array. Any
            // change in the mouse array's length breaks this the same way as in the pointer
            // initializer.
            return properties;
        }

        /// <summary>
        /// Writes the four deltas, then the MouseEventArgs members, in the order of
        /// WheelEventArgsPropInit.
        /// </summary>
        private void WheelEventArgsSerializeHandler(Utf8JsonWriter writer, WheelEventArgs? value)
        {
            // A null event becomes a JSON null, like the other handlers of this context.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // The mouse members are written inline rather than by calling
            // MouseEventArgsSerializeHandler. That handler opens and closes its own object, which
            // would nest a second object inside this one.
            writer.WriteStartObject();

            // The four wheel members come first, matching slots 0 to 3 of WheelEventArgsPropInit.
            writer.WriteNumber(PropName_DeltaX, value.DeltaX);
            writer.WriteNumber(PropName_DeltaY, value.DeltaY);
            writer.WriteNumber(PropName_DeltaZ, value.DeltaZ);
            writer.WriteNumber(PropName_DeltaMode, value.DeltaMode);
            // From Detail onward, the names, order and writer calls repeat
            // MouseEventArgsSerializeHandler exactly. A change to the mouse members must be made
            // in both handlers.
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
            // Type closes the object, as in the mouse handler. A null Type is written as a JSON
            // null.
            writer.WriteString(PropName_Type, value.Type);

            writer.WriteEndObject();
        }

        #endregion
    }
}
