// Replacement for StrangeIoC (not served by a package registry), written from its callers: [Inject] and
// [Inject(name)] mark the properties that the context fills.
using System;

[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
    public InjectAttribute()
    {
    }

    public InjectAttribute(object name)
    {
        this.name = name;
    }

    public object name { get; private set; }
}
