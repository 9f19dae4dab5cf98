using System;

namespace MudBlazor
{
    /// <summary>
    /// Names the group a component parameter belongs to, such as "Appearance".
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CategoryAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }
}
