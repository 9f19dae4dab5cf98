/*
 * Checks that WebEventJsonContext writes every event-args type to an exact JSON string and reads
 * it back without losing a property. Events builds each sample by reading its expected JSON with
 * the reflection-based options, so the sample and its expected text always agree. The round-trip
 * test writes each sample through the context, reads that output back through the context and
 * rewrites the result with reflection, so writing and reading are each checked against the same
 * string. Context builds a fresh context over options holding any given converters, which lets one
 * test show a converter on the options replacing the context's own handling.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

public class WebEventJsonContextTests
{
    // The reflection-based serializer knows every public property: it builds the values to write
    // and writes again what the context read back.
    static readonly JsonSerializerOptions Reflection = new() { TypeInfoResolver = new DefaultJsonTypeInfoResolver() };

    const string Mouse = """{"Detail":2,"ScreenX":1.5,"ScreenY":2.5,"ClientX":3.5,"ClientY":4.5,"OffsetX":5.5,"OffsetY":6.5,"PageX":7.5,"PageY":8.5,"MovementX":9.5,"MovementY":10.5,"Button":1,"Buttons":3,"CtrlKey":true,"ShiftKey":true,"AltKey":true,"MetaKey":true,"Type":"t"}""";
    const string Touch = """{"Identifier":1,"ScreenX":1.5,"ScreenY":2.5,"ClientX":3.5,"ClientY":4.5,"PageX":5.5,"PageY":6.5}""";

    // Every property holds a value other than its default, so one that is not written or not
    // read back changes the JSON.
    public static TheoryData<object, string> Events()
    {
        // Value is an object, which the context reads back as a JsonElement.
        var data = new TheoryData<object, string> { { new EventArgs(), "{}" }, { new ChangeEventArgs { Value = "v" }, """{"Value":"v"}""" } };
        // Mouse[1..] drops Mouse's opening brace, so a prefix ending in a comma joined to it forms
        // one object: the type's own properties followed by the mouse ones. Loaded and Total lie
        // beyond the int range, and TargetTouches is left empty, so those cases are covered too.
        foreach (var (type, json) in new (Type, string)[]
        {
            (typeof(ClipboardEventArgs), """{"Type":"paste"}"""),
            (typeof(DragEventArgs), """{"DataTransfer":{"DropEffect":"copy","EffectAllowed":"all","Files":["a.txt"],"Items":[{"Kind":"file","Type":"text/plain"}],"Types":["Files"]},""" + Mouse[1..]),
            (typeof(ErrorEventArgs), """{"Message":"m","Filename":"f.js","Lineno":3,"Colno":4,"Type":"error"}"""),
            (typeof(FocusEventArgs), """{"Type":"focus"}"""),
            (typeof(KeyboardEventArgs), """{"Key":"a","Code":"KeyA","Location":1,"Repeat":true,"CtrlKey":true,"ShiftKey":true,"AltKey":true,"MetaKey":true,"Type":"keydown","IsComposing":true}"""),
            (typeof(MouseEventArgs), Mouse),
            (typeof(PointerEventArgs), """{"PointerId":7,"Width":1.5,"Height":2.5,"Pressure":0.5,"TiltX":10,"TiltY":20,"PointerType":"pen","IsPrimary":true,""" + Mouse[1..]),
            (typeof(ProgressEventArgs), """{"LengthComputable":true,"Loaded":5000000000,"Total":6000000000,"Type":"progress"}"""),
            (typeof(TouchEventArgs), """{"Detail":1,"Touches":[""" + Touch + """],"TargetTouches":[],"ChangedTouches":[""" + Touch + """],"CtrlKey":true,"ShiftKey":true,"AltKey":true,"MetaKey":true,"Type":"touchstart"}"""),
            (typeof(WheelEventArgs), """{"DeltaX":1.5,"DeltaY":-2.5,"DeltaZ":3.5,"DeltaMode":1,""" + Mouse[1..]),
        })
        {
            // Reading with reflection fills every listed property, so each object matches its JSON
            // before the context is involved.
            data.Add(JsonSerializer.Deserialize(json, type, Reflection)!, json);
        }
        return data;
    }

    static WebEventJsonContext Context(params JsonConverter[] converters)
    {
        var options = new JsonSerializerOptions();
        foreach (var converter in converters)
        {
            options.Converters.Add(converter);
        }
        return new WebEventJsonContext(options);
    }

    [Theory]
    [MemberData(nameof(Events))]
    public void WritesAndReadsBackEveryProperty(object value, string json)
    {
        var context = Context();
        var type = value.GetType();

        var written = JsonSerializer.Serialize(value, type, context);
        var read = JsonSerializer.Deserialize(written, type, context);

        // The expected string fixes the property order as well as the values, so a reordered or
        // missing property fails here.
        Assert.Equal(json, written);
        // Rewriting with reflection rather than the context keeps a reading fault from being
        // hidden by a matching writing fault.
        Assert.Equal(json, JsonSerializer.Serialize(read, type, Reflection));
    }

    [Fact]
    public void ConverterOnTheOptionsWins()
    {
        // MouseAsType turns a MouseEventArgs into its bare Type string and back, so the
        // quoted-string output shows that the options' converter was used instead of the context's
        // own.
        var context = Context(new MouseAsType());

        Assert.Equal("\"click\"", JsonSerializer.Serialize(new MouseEventArgs { Type = "click" }, typeof(MouseEventArgs), context));
        Assert.Equal("dblclick", ((MouseEventArgs)JsonSerializer.Deserialize("\"dblclick\"", typeof(MouseEventArgs), context)!).Type);
    }

    [Theory]
    [InlineData(typeof(MouseEventArgs))]
    [InlineData(typeof(PointerEventArgs))]
    [InlineData(typeof(WheelEventArgs))]
    public void NullIsWrittenAsJsonNull(Type type)
    {
        Assert.Equal("null", JsonSerializer.Serialize(null, type, Context()));
    }

    sealed class MouseAsType : JsonConverter<MouseEventArgs>
    {
        public override MouseEventArgs Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => new() { Type = reader.GetString()! };

        public override void Write(Utf8JsonWriter writer, MouseEventArgs value, JsonSerializerOptions options) => writer.WriteStringValue(value.Type);
    }
}
