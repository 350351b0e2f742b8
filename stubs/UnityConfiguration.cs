// Stand-in for Unity's XML configuration package, which no registry serves: it reads the "unity"
// section of the application's config file and registers its types in the real Unity container.
using System;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;
using Unity.Injection;

namespace Microsoft.Practices.Unity.Configuration
{
    /// <summary>
    /// The "unity" config section, kept as XML.
    /// </summary>
    public class UnityConfigurationSection : ConfigurationSection
    {
        public XElement Xml { get; private set; }

        protected override void DeserializeSection(XmlReader reader)
        {
            Xml = XElement.Load(reader);
        }
    }

    public static class UnityContainerExtensions
    {
        /// <summary>
        /// Registers each register element: its type mapped to its mapTo under its name, built
        /// through the constructor whose parameter names its param elements give.
        /// </summary>
        public static IUnityContainer LoadConfiguration(this IUnityContainer container)
        {
            var section = (UnityConfigurationSection)ConfigurationManager.GetSection("unity");
            foreach (var register in section.Xml.Descendants().Where(e => e.Name.LocalName == "register"))
            {
                var mapTo = Type.GetType((string)register.Attribute("mapTo"), true);
                var parameters = register.Descendants().Where(e => e.Name.LocalName == "param").ToList();
                var constructor = mapTo.GetConstructors().Single(c => c.GetParameters()
                    .Select(p => p.Name).SequenceEqual(parameters.Select(p => (string)p.Attribute("name"))));
                var values = parameters.Select(p => p.Elements().Any()
                    ? new ResolvedParameter(Type.GetType((string)p.Elements().Single().Attribute("type"), true))
                    : (object)(string)p.Attribute("value")).ToArray();

                container.RegisterType(Type.GetType((string)register.Attribute("type"), true), mapTo,
                    (string)register.Attribute("name"), new InjectionConstructor(constructor, values));
            }
            return container;
        }
    }
}
