using System.Configuration;

namespace ObviNix.Common.Entities.Projects
{
    /// <summary>
    /// The project entries of a ProjectSectionHandler, one &lt;add&gt; element each, keyed by name.
    /// </summary>
    public class ProjectsConfigCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ProjectConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ProjectConfigElement)element).ProjName;
        }
    }

    /// <summary>
    /// The area path entries of an AreaPathSectionHandler, one &lt;add&gt; element each, keyed by path.
    /// </summary>
    public class AreaPathConfigCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new AreaPathConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((AreaPathConfigElement)element).Path;
        }
    }
}
