/*
 * Configuration section listing projects. Each entry has a required name, area path and project
 * type, plus an optional build version and optional file and directory paths. Every property reads
 * and writes the base element's value store under its constant attribute name, so renaming a
 * constant changes the attribute name the config file must use.
 */
using System;
using System.Configuration;

namespace ObviNix.Common.Entities.Projects
{
    public class ProjectSectionHandler : ConfigurationSection 
    {
        private const string ProjectsRootNodeName = "Projects";

        /// <summary>
        /// As the default collection, project entries appear directly under the section element.
        /// </summary>
        [ConfigurationProperty(ProjectsRootNodeName, IsDefaultCollection = true)]
        public ProjectsConfigCollection Projects
        {
            get { return ((ProjectsConfigCollection)(base[ProjectsRootNodeName])); }
        }
    }
    
    public class ProjectConfigElement : ConfigurationElement 
    {
        private const string ProjNameAttrName = "ProjName";
        private const string AreaPathAttrName = "AreaPath";
        private const string CsProjFilePathAttrName = "CsProjFilePath";
        private const string PubFilePathAttrName = "PubFilePath";
        private const string ProjectTypeAttrName = "ProjectType";

        private const string PublicationPathAttrName = "PublicationPath";
        private const string ProjectDirPathAttrName = "ProjectDirPath";

        private const string BuildVersionAttrName = "BuildVersion";

        [ConfigurationProperty(ProjNameAttrName, IsRequired = true)]
        public String ProjName
        {
            get { return ((String)(base[ProjNameAttrName])); }
            set { base[ProjNameAttrName] = value; }
        }

        [ConfigurationProperty(AreaPathAttrName, IsRequired = true)]
        public String AreaPath
        {
            get { return ((String)(base[AreaPathAttrName])); }
            set { base[AreaPathAttrName] = value; }
        }

        /// <summary>
        /// The configuration system converts the attribute text to the enum, and text that names no
        /// member makes loading fail.
        /// </summary>
        [ConfigurationProperty(ProjectTypeAttrName, IsRequired = true)]
        public ProjectTypeEnum ProjectType
        {
            get {  return (ProjectTypeEnum)base[ProjectTypeAttrName]; }
            set { base[ProjectTypeAttrName] = value; }
        }

        /// <summary>
        /// The enum is nullable so a project with no build version can be told apart from one set
        /// to the first enum member.
        /// </summary>
        [ConfigurationProperty(BuildVersionAttrName, IsRequired = false)]
        public ProjectBuildVersionEnum? BuildVersion
        {
            get
            {
                // An absent optional attribute can leave null here, and the check returns null
                // rather than letting the unboxing cast throw.
                var obj = base[BuildVersionAttrName];
                if (obj == null) return null;
                return (ProjectBuildVersionEnum)obj;
            }
            set { base[BuildVersionAttrName] = value; }
        }

        /// <summary>
        /// The path properties below are optional, so an absent attribute gives the property's
        /// default instead of an error.
        /// </summary>
        [ConfigurationProperty(CsProjFilePathAttrName, IsRequired = false)]
        public String CsProjFilePath
        {
            get { return ((String)(base[CsProjFilePathAttrName])); }
            set { base[CsProjFilePathAttrName] = value; }
        }

        [ConfigurationProperty(PubFilePathAttrName, IsRequired = false)]
        public String PubFilePath
        {
            get { return ((String)(base[PubFilePathAttrName])); }
            set { base[PubFilePathAttrName] = value; }
        }

        [ConfigurationProperty(ProjectDirPathAttrName, IsRequired = false)]
        public String ProjectDirPath
        {
            get { return ((String)(base[ProjectDirPathAttrName])); }
            set { base[ProjectDirPathAttrName] = value; }
        }
        
        [ConfigurationProperty(PublicationPathAttrName, IsRequired = false)]
        public String PublicationPath
        {
            get { return ((String)(base[PublicationPathAttrName])); }
            set { base[PublicationPathAttrName] = value; }
        }
    }
}
