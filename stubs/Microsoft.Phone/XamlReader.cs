// Stand-in for Silverlight's XAML parser (see README.md): builds a XAML resource onto its component.
using System;
using System.Collections;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlReader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // Sets the element's attributes and children on target; x:Name and event handlers go to the component.
        // {StaticResource …}, attached properties and what the stand-in does not model are skipped.
        internal static object Build(object target, XElement element, object component)
        {
            var type = target.GetType();
            foreach (var attribute in element.Attributes())
            {
                var name = attribute.Name.LocalName;
                var property = type.GetProperty(name);
                var evt = type.GetEvent(name);
                if (attribute.Name == X + "Name" && component is FrameworkElement scope)
                    scope.Names[attribute.Value] = target;
                else if (attribute.Name.Namespace != XNamespace.None || attribute.Value.StartsWith("{"))
                    continue;
                else if (evt != null)
                    evt.AddEventHandler(target, Delegate.CreateDelegate(evt.EventHandlerType, component, attribute.Value));
                else if (property != null && property.CanWrite)
                    property.SetValue(target, property.PropertyType == typeof(Uri)
                        ? new Uri(attribute.Value, UriKind.RelativeOrAbsolute)
                        : Convert.ChangeType(attribute.Value, property.PropertyType));
            }

            foreach (var child in element.Elements())
            {
                var dot = child.Name.LocalName.IndexOf('.');
                if (dot < 0)
                    Add(target, type.GetProperty("Children") ?? type.GetProperty("Buttons") ?? type.GetProperty("Content"), Create(child, component));
                else if (type.GetProperty(child.Name.LocalName.Substring(dot + 1)) is PropertyInfo property)
                    foreach (var item in child.Elements())
                        Add(target, property, Create(item, component));
            }
            return target;
        }

        // The default namespace holds System.Windows.Controls; a clr-namespace: prefix names the type's namespace.
        static object Create(XElement element, object component)
        {
            var ns = element.Name.NamespaceName;
            var typeName = (ns.StartsWith("clr-namespace:") ? ns.Substring(14).Split(';')[0] : "System.Windows.Controls") + "." + element.Name.LocalName;
            // Types are looked up only in this stub's own assembly, and the ;assembly= part of a
            // clr-namespace is dropped. Silverlight's parser loads the named assembly instead. A
            // type not found here throws.
            return Build(Activator.CreateInstance(typeof(XamlReader).Assembly.GetType(typeName, true)), element, component);
        }

        static void Add(object target, PropertyInfo property, object item)
        {
            if (property.GetValue(target) is IList list)
                list.Add(item);
            else
                property.SetValue(target, item);
        }
    }
}
