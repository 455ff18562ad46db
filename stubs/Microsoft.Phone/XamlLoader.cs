// Stand-in for the Windows Phone 8 framework's XAML reader: builds elements from the XAML
// files embedded in an assembly.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Reads "/Assembly;component/Path", or "/Path" in the application's assembly.
        /// </summary>
        private static XElement Read(Uri uri)
        {
            string path = uri.OriginalString.TrimStart('/');
            Assembly assembly = Application.Current.GetType().Assembly;
            int component = path.IndexOf(";component/");
            if (component >= 0)
            {
                assembly = Assembly.Load(path.Substring(0, component));
                path = path.Substring(component + ";component/".Length);
            }
            using (Stream stream = assembly.GetManifestResourceStream(path))
            {
                if (stream == null)
                    throw new FileNotFoundException("No resource " + uri);
                return XElement.Load(stream);
            }
        }

        /// <summary>
        /// The class that a XAML file's x:Class names, in the application's assembly.
        /// </summary>
        internal static Type ClassOf(Uri uri)
        {
            return Application.Current.GetType().Assembly.GetType((string)Read(uri).Attribute(x + "Class"), true);
        }

        internal static void Load(object component, Uri uri)
        {
            Fill(component, Read(uri), component);
        }

        private static object Create(XElement element, object root)
        {
            string typeName = element.Name.LocalName;
            string xmlNamespace = element.Name.NamespaceName;
            Type type;
            if (xmlNamespace.StartsWith("clr-namespace:"))
            {
                string[] parts = xmlNamespace.Substring("clr-namespace:".Length).Split(";assembly=");
                type = Type.GetType(parts[0] + "." + typeName + ", " + parts[1], true);
            }
            else
            {
                // Default-namespace elements are looked up only among System.Windows.Controls
                // types, while the framework's XAML namespace also maps other namespaces such as
                // System.Windows.Shapes.
                type = typeof(Control).Assembly.GetType("System.Windows.Controls." + typeName, true);
            }
            object target = Activator.CreateInstance(type);
            Fill(target, element, root);
            return target;
        }

        /// <summary>
        /// Sets the element's attributes on the target, wires its event attributes to the root's
        /// handlers, and adds its child elements.
        /// </summary>
        private static void Fill(object target, XElement element, object root)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration || attribute.Name == x + "Class")
                    continue;
                EventInfo handlerEvent = type.GetEvent(attribute.Name.LocalName);
                if (handlerEvent != null)
                {
                    handlerEvent.AddEventHandler(target, Delegate.CreateDelegate(handlerEvent.EventHandlerType, root, attribute.Value));
                    continue;
                }
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                // Values go only through Enum.Parse or Convert.ChangeType, so attributes the
                // framework reads with type converters, such as a Thickness for Margin, are not
                // handled here.
                property.SetValue(target, property.PropertyType.IsEnum
                    ? Enum.Parse(property.PropertyType, attribute.Value)
                    : Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
            }
            foreach (XElement child in element.Elements())
            {
                // A property element such as Application.ApplicationLifetimeObjects fills a list.
                int dot = child.Name.LocalName.IndexOf('.');
                if (dot >= 0)
                {
                    IList list = (IList)type.GetProperty(child.Name.LocalName.Substring(dot + 1)).GetValue(target);
                    foreach (XElement item in child.Elements())
                        list.Add(Create(item, root));
                }
                else if (target is Panel)
                    ((Panel)target).Children.Add((UIElement)Create(child, root));
                else
                    ((ContentControl)target).Content = Create(child, root);
            }
        }
    }
}
