/*
 * Gives System.Text.Json ready-made metadata for Blazor's DragEventArgs, so the type can be read
 * and written without reflection. Create_DragEventArgs first lets a custom converter found in the
 * options take over. Otherwise it builds object info whose property list comes from
 * DragEventArgsPropInit and whose direct writer is DragEventArgsSerializeHandler. The property
 * list and the writer must stay in step: both cover DataTransfer plus the eighteen properties
 * inherited from MouseEventArgs, in the same order, so a change to one must be made in the other
 * too.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Components.Web;

namespace MudBlazor
{
    internal sealed partial class WebEventJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Builds the JsonTypeInfo for DragEventArgs under the given options. If the options carry
        /// a custom converter for the type, that converter's type info is returned unchanged, apart
        /// from OriginatingResolver; otherwise a property-by-property object contract is assembled.
        /// The ObjectCreator uses the parameterless constructor, so deserialization creates an
        /// empty DragEventArgs and then fills it through the property setters from
        /// DragEventArgsPropInit.
        /// </summary>
        private JsonTypeInfo<DragEventArgs> Create_DragEventArgs(JsonSerializerOptions options)
        {
            // The converter check comes first so that a converter added to the options overrides
            // this contract: when it succeeds, none of the object metadata below is built or used.
            if (!TryGetTypeInfoForRuntimeCustomConverter<DragEventArgs>(options, out JsonTypeInfo<DragEventArgs>? jsonTypeInfo))
            {
                // The property initializer ignores the argument it is handed and calls
                // DragEventArgsPropInit with the options captured here. The serializer invokes it
                // only when it needs the property list, not when this object is created. No
                // parameterized constructor data is supplied, so every value read from JSON goes
                // through a setter.
                JsonObjectInfoValues<DragEventArgs> objectInfo = new()
                {
                    ObjectCreator = static () => new DragEventArgs(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => DragEventArgsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = DragEventArgsSerializeHandler
                };

                // CreateObjectInfo ties the creator, the lazy property list and the direct writer
                // together under these options. From this point the serializer can use either the
                // property list or DragEventArgsSerializeHandler to write a value.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<DragEventArgs>(options, objectInfo);
                // A null NumberHandling sets no type-level rule for numbers such as quoted
                // strings, so the NumberHandling from the options applies to Detail, the
                // coordinates and the button fields.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both paths, including the converter path, so the returned info is always
            // marked as coming from this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Returns metadata for the 19 serialized properties: index 0 is DataTransfer, declared on
        /// DragEventArgs, and indexes 1 to 18 are declared on the MouseEventArgs base type. Each
        /// entry casts the boxed object to the declaring type and reads or writes the property
        /// directly. The order here matches the order DragEventArgsSerializeHandler writes, so JSON
        /// produced through either path lists properties the same way.
        /// </summary>
        private static JsonPropertyInfo[] DragEventArgsPropInit(JsonSerializerOptions options)
        {
            // The array size must equal the number of entries filled below. Adding a property
            // without raising it throws IndexOutOfRangeException, and raising it without filling
            // the slot leaves a null entry.
            var properties = new JsonPropertyInfo[19];

            // DataTransfer is the only entry declared on DragEventArgs itself and the only one
            // whose type is a nested object rather than a number, bool or string. In the setter, !
            // only silences nullable analysis, so a JSON null is stored as null without a check.
            JsonPropertyInfoValues<DataTransfer?> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DragEventArgs),
                Converter = null,
                Getter = static obj => ((DragEventArgs)obj).DataTransfer,
                Setter = static (obj, value) => ((DragEventArgs)obj).DataTransfer = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DataTransfer",
                JsonPropertyName = null
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Detail uses long, so JSON such as 2 reads into 2L. Like every entry here, it has no
            // converter, ignore condition or custom JSON name, so the options decide naming,
            // number handling and default ignoring.
            JsonPropertyInfoValues<long> info1 = new()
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
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            // The coordinate and movement pairs, ScreenX through MovementY at indexes 2 to 11, are
            // doubles. For example, a drag at ClientX 120.5 round-trips as 120.5 without rounding.
            // On value-type setters like this one, the ! has no effect.
            JsonPropertyInfoValues<double> info2 = new()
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
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            JsonPropertyInfoValues<double> info3 = new()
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
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            JsonPropertyInfoValues<double> info4 = new()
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
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            JsonPropertyInfoValues<double> info5 = new()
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
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            JsonPropertyInfoValues<double> info6 = new()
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
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            JsonPropertyInfoValues<double> info7 = new()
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
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            JsonPropertyInfoValues<double> info8 = new()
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
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            JsonPropertyInfoValues<double> info9 = new()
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
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);

            JsonPropertyInfoValues<double> info10 = new()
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
            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);

            JsonPropertyInfoValues<double> info11 = new()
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
            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);

            // Button and Buttons are kept as long, the same as Detail, so the writer emits them
            // with the long overload of WriteNumber rather than the double one.
            JsonPropertyInfoValues<long> info12 = new()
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
            properties[12] = JsonMetadataServices.CreatePropertyInfo(options, info12);

            JsonPropertyInfoValues<long> info13 = new()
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
            properties[13] = JsonMetadataServices.CreatePropertyInfo(options, info13);

            // The four modifier flags at indexes 14 to 17 are bools and map to JSON true and
            // false.
            JsonPropertyInfoValues<bool> info14 = new()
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
            properties[14] = JsonMetadataServices.CreatePropertyInfo(options, info14);

            JsonPropertyInfoValues<bool> info15 = new()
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
            properties[15] = JsonMetadataServices.CreatePropertyInfo(options, info15);

            JsonPropertyInfoValues<bool> info16 = new()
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
            properties[16] = JsonMetadataServices.CreatePropertyInfo(options, info16);

            JsonPropertyInfoValues<bool> info17 = new()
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
            properties[17] = JsonMetadataServices.CreatePropertyInfo(options, info17);

            // Type is the only string property. Its setter stores whatever string, or null, the
            // reader produces.
            JsonPropertyInfoValues<string> info18 = new()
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
            properties[18] = JsonMetadataServices.CreatePropertyInfo(options, info18);

            // The array is returned in index order, and that order is the one the serializer
            // follows when it writes through the metadata path.
            return properties;
        }

        /// <summary>
        /// Writes a DragEventArgs straight to the writer without going through the property
        /// metadata. It emits every one of the 19 properties each time, so a zero coordinate or a
        /// false flag still appears, for example "Detail":0 or "AltKey":false. Property names come
        /// from the PropName_ values, so renaming there changes the JSON keys written here but not
        /// the names in the metadata above.
        /// </summary>
        private void DragEventArgsSerializeHandler(Utf8JsonWriter writer, DragEventArgs? value)
        {
            // A null argument becomes the JSON literal null instead of an empty object. Returning
            // here keeps the start and end object calls below balanced.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Each WriteStartObject needs a matching WriteEndObject. Any early exit added between
            // them would leave the writer inside an open object.
            writer.WriteStartObject();

            // The property name is written on its own, with no value, so whatever
            // DataTransferSerializeHandler writes next becomes the value of this property.
            writer.WritePropertyName(PropName_DataTransfer);
            DataTransferSerializeHandler(writer, value.DataTransfer);
            // The long and double overloads of WriteNumber are picked by the property types, so
            // Detail, Button and Buttons are written as integers and the coordinates as doubles,
            // such as 120.5.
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
            // The modifier flags are written as JSON booleans, in the same order as indexes 14 to
            // 17 of the property list.
            writer.WriteBoolean(PropName_CtrlKey, value.CtrlKey);
            writer.WriteBoolean(PropName_ShiftKey, value.ShiftKey);
            writer.WriteBoolean(PropName_AltKey, value.AltKey);
            writer.WriteBoolean(PropName_MetaKey, value.MetaKey);
            // Utf8JsonWriter.WriteString writes a JSON null when the string is null, so an unset
            // Type still produces a "Type" key.
            writer.WriteString(PropName_Type, value.Type);

            // Closes the object opened above. After this the writer is back at the level it was at
            // when the handler began.
            writer.WriteEndObject();
        }
    }
}
