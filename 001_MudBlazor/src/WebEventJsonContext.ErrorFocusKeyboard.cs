/*
 * Builds System.Text.Json metadata so that ErrorEventArgs, FocusEventArgs and KeyboardEventArgs
 * can be read from and written to JSON without reflection. For each type, a Create_ method first
 * tries TryGetTypeInfoForRuntimeCustomConverter. If that reports nothing, it assembles object info
 * from three parts: a parameterless creator, a property initializer, and a serialize handler. The
 * initializer lists each public property with static getter and setter delegates. The handler
 * writes the object straight to a Utf8JsonWriter using the shared PropName_ fields. Within each
 * type the property array and the handler list the same members in the same order, and every path
 * ends with this context set as the originating resolver.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace MudBlazor
{
    internal sealed partial class WebEventJsonContext
        : JsonSerializerContext, IJsonTypeInfoResolver
    {
        #region ErrorEventArgs

        /// <summary>
        /// Returns metadata for ErrorEventArgs under the given options. The lambda passed as the
        /// property initializer captures these options, so the property list is built against the
        /// same options the type info belongs to.
        /// </summary>
        private JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs> Create_ErrorEventArgs(JsonSerializerOptions options)
        {
            // When the lookup succeeds, the info it hands back is kept as is. None of the creator,
            // property list or handler from this method is attached to it.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs>(options, out JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs> jsonTypeInfo))
            {
                // Deserialization goes through ObjectCreator, which calls the parameterless
                // constructor, and then through the property setters. No constructor-parameter
                // metadata is supplied, so no value arrives through a constructor. The initializer
                // lambda ignores the argument the library passes it and uses the captured options
                // instead.
                JsonObjectInfoValues<global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs> objectInfo = new()
                {
                    ObjectCreator = () => new global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ErrorEventArgsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ErrorEventArgsSerializeHandler
                };

                // ErrorEventArgsPropInit is handed over as a delegate, so it runs when the library
                // asks for the property list, not during this call.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs>(options, objectInfo);
                // Null means no per-type override, so on the metadata-driven path the number
                // handling configured in options applies to Lineno and Colno.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both branches, so info from the converter lookup also reports this context as
            // its resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds one JsonPropertyInfo per serialized member of ErrorEventArgs: five entries,
        /// indexes 0 to 4, in the same order ErrorEventArgsSerializeHandler writes them. Each
        /// getter and setter is a static lambda that casts the boxed object to ErrorEventArgs, so
        /// passing any other type fails at the cast with InvalidCastException.
        /// </summary>
        private static JsonPropertyInfo[] ErrorEventArgsPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[5];

            // All entries here share the same flags: a public, non-virtual property with no custom
            // converter, no ignore condition, no JsonInclude and no extension data. Because
            // JsonPropertyName is null, the JSON name is PropertyName run through the options'
            // naming policy; with no policy set, "Message" stays "Message".
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Message,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Message = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Message",
                JsonPropertyName = null
            };

            // Converter is null, so the options supply the converter that matches the entry's type
            // argument, here string.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Filename,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Filename = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Filename",
                JsonPropertyName = null
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            // Lineno is typed int, so the int converter handles it on read. A fractional JSON
            // value such as 3.5 is rejected rather than truncated.
            var info2 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Lineno,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Lineno = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Lineno",
                JsonPropertyName = null
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Colno,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Colno = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Colno",
                JsonPropertyName = null
            };

            // Colno gets the same int treatment as Lineno and sits at index 3, just before Type.
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            // Type takes the last slot, index 4. Adding a member means growing the array length of
            // 5 first; otherwise the index write throws IndexOutOfRangeException.
            var info4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Type,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs)obj).Type = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null
            };

            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            // The array order becomes the property order on the metadata path, which keeps it in
            // step with the handler's write order.
            return properties;
        }

        /// <summary>
        /// Writes an ErrorEventArgs directly, without consulting the property array. Naming policy,
        /// ignore conditions and number handling from options therefore play no part here; names
        /// come from the PropName_ fields. For example, Lineno 12 and Colno 4 come out as the JSON
        /// numbers 12 and 4, never as strings.
        /// </summary>
        private void ErrorEventArgsSerializeHandler(Utf8JsonWriter writer, global::Microsoft.AspNetCore.Components.Web.ErrorEventArgs? value)
        {
            // A null instance becomes the JSON literal null instead of an empty object, and the
            // method stops there.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // When the string value is null, WriteString emits a JSON null for that property, so a
            // missing Message or Filename still produces its key.
            writer.WriteString(PropName_Message, value.Message);
            writer.WriteString(PropName_Filename, value.Filename);
            // The two int members are written as plain JSON integers between the string members,
            // matching slots 2 and 3 of the property array.
            writer.WriteNumber(PropName_Lineno, value.Lineno);
            writer.WriteNumber(PropName_Colno, value.Colno);
            writer.WriteString(PropName_Type, value.Type);

            // Closes the object opened above. Every non-null path must reach this call, or the
            // writer is left one level deep.
            writer.WriteEndObject();
        }

        #endregion

        #region FocusEventArgs

        /// <summary>
        /// Follows the same steps as Create_ErrorEventArgs for FocusEventArgs. A successful
        /// converter lookup is kept as is, otherwise object info is built from the parameterless
        /// constructor, FocusEventArgsPropInit and FocusEventArgsSerializeHandler.
        /// </summary>
        private JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.FocusEventArgs> Create_FocusEventArgs(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Microsoft.AspNetCore.Components.Web.FocusEventArgs>(options, out JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.FocusEventArgs> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::Microsoft.AspNetCore.Components.Web.FocusEventArgs> objectInfo = new()
                {
                    ObjectCreator = () => new global::Microsoft.AspNetCore.Components.Web.FocusEventArgs(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => FocusEventArgsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = FocusEventArgsSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Microsoft.AspNetCore.Components.Web.FocusEventArgs>(options, objectInfo);
                // No per-type number handling is set; FocusEventArgs exposes no numeric member in
                // this context in any case.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both branches, exactly as for ErrorEventArgs.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// FocusEventArgs contributes a single string member, so the array has length 1 and the
        /// only entry sits at index 0.
        /// </summary>
        private static JsonPropertyInfo[] FocusEventArgsPropInit(JsonSerializerOptions options)
        {
            // Adding a member here also requires a matching write in
            // FocusEventArgsSerializeHandler, since that handler never reads this array.
            var properties = new JsonPropertyInfo[1];

            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.FocusEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.FocusEventArgs)obj).Type,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.FocusEventArgs)obj).Type = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            return properties;
        }

        /// <summary>
        /// Produces an object with exactly one member. A Type of "focus" gives a single string
        /// property, and a null Type gives that property with a JSON null value.
        /// </summary>
        private void FocusEventArgsSerializeHandler(Utf8JsonWriter writer, global::Microsoft.AspNetCore.Components.Web.FocusEventArgs? value)
        {
            // A null instance is written as the JSON literal null, with no object braces.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Type, value.Type);

            writer.WriteEndObject();
        }

        #endregion

        #region KeyboardEventArgs

        /// <summary>
        /// Same steps again for KeyboardEventArgs: keep the converter lookup's result if there is
        /// one, otherwise build object info from the parameterless constructor,
        /// KeyboardEventArgsPropInit and KeyboardEventArgsSerializeHandler.
        /// </summary>
        private JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs> Create_KeyboardEventArgs(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(options, out JsonTypeInfo<global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs> objectInfo = new()
                {
                    ObjectCreator = () => new global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => KeyboardEventArgsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = KeyboardEventArgsSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(options, objectInfo);
                // Number handling is left to options, which on the metadata path affects Location,
                // the only numeric member.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both branches so the info always names this context as its resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Lists ten members of KeyboardEventArgs: three strings (Key, Code, Type), one float
        /// (Location) and six booleans (Repeat, the four modifier keys and IsComposing). As in the
        /// other initializers, each entry reads and writes through static casting lambdas.
        /// </summary>
        private static JsonPropertyInfo[] KeyboardEventArgsPropInit(JsonSerializerOptions options)
        {
            // The ten slots, 0 to 9, are filled in the same order the serialize handler writes
            // them.
            var properties = new JsonPropertyInfo[10];

            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Key,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Key = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Key",
                JsonPropertyName = null
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Code,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Code = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Code",
                JsonPropertyName = null
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            // Location is typed float, so the value is held in single precision. A JSON 2 reads
            // back as 2.0f.
            var info2 = new JsonPropertyInfoValues<float>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Location,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Location = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Location",
                JsonPropertyName = null
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            // The boolean entries accept only JSON true and false. A 0 or 1 is rejected by the
            // bool converter instead of being coerced.
            var info3 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Repeat,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Repeat = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Repeat",
                JsonPropertyName = null
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).CtrlKey,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).CtrlKey = value,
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
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).ShiftKey,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).ShiftKey = value,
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
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).AltKey,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).AltKey = value,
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
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).MetaKey,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).MetaKey = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MetaKey",
                JsonPropertyName = null
            };

            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            var info8 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Type,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).Type = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null
            };

            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            // IsComposing fills index 9, the last of the ten slots, and must stay last to match
            // the handler's final write.
            var info9 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs),
                Converter = null,
                Getter = static (obj) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).IsComposing,
                Setter = static (obj, value) => ((global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs)obj).IsComposing = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsComposing",
                JsonPropertyName = null
            };

            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);

            // Once every slot from 0 to 9 is set, no array element is left null.
            return properties;
        }

        /// <summary>
        /// The ten writes below follow the order of KeyboardEventArgsPropInit (Key, Code,
        /// Location, Repeat, CtrlKey, ShiftKey, AltKey, MetaKey, Type, IsComposing). Keep the two
        /// lists aligned when a member is added or removed.
        /// </summary>
        private void KeyboardEventArgsSerializeHandler(Utf8JsonWriter writer, global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs? value)
        {
            // A null instance becomes the JSON literal null and nothing else is written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Opens the object that the ten member writes fill in and WriteEndObject closes.
            writer.WriteStartObject();
            writer.WriteString(PropName_Key, value.Key);
            writer.WriteString(PropName_Code, value.Code);
            // Location goes out through WriteNumber for float. The writer throws ArgumentException
            // on NaN or infinity, because this path never consults number handling options that
            // would allow named literals.
            writer.WriteNumber(PropName_Location, value.Location);
            // The flags are written as JSON booleans. For example, Ctrl+Shift held without repeat
            // gives Repeat false, CtrlKey true, ShiftKey true, AltKey false and MetaKey false.
            writer.WriteBoolean(PropName_Repeat, value.Repeat);
            writer.WriteBoolean(PropName_CtrlKey, value.CtrlKey);
            writer.WriteBoolean(PropName_ShiftKey, value.ShiftKey);
            writer.WriteBoolean(PropName_AltKey, value.AltKey);
            writer.WriteBoolean(PropName_MetaKey, value.MetaKey);
            // Type is written between MetaKey and IsComposing to keep slot 8's position; a null
            // Type becomes a JSON null value.
            writer.WriteString(PropName_Type, value.Type);
            writer.WriteBoolean(PropName_IsComposing, value.IsComposing);

            // Closes the object, leaving the writer back at the depth it had before this handler
            // ran.
            writer.WriteEndObject();
        }
        #endregion
    }
}
