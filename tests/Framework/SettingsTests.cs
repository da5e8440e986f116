/*
 * Tests configuration reading from three sources. Parameters stored in the database are read
 * through the config provider and the GlobalProvider constants. Application settings and
 * connection strings are read through ConfigReader and its typed wrappers. Custom sections for
 * projects and area paths are read through their handlers. The last test checks that
 * Global.Directory roots its folders under the application base directory and creates them.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using ObviNix.Common;
using ObviNix.Common.Entities.Projects;
using ObviNix.Core.ConfigProvider;
using ObviNix.Core.Cross;
using Xunit;

namespace ObviNix.Tests.Framework
{
    /// <summary>F3: settings from the database and from the application's configuration file.</summary>
    [Collection(FrameworkCollection.Name)]
    public class SettingsTests
    {
        public SettingsTests() { Fw.Use(); }

        [Fact]
        public void Stored_parameters_reach_the_global_provider()
        {
            IConfigProviderBase provider = ConfigProviderCoreContainer.Instance;

            Assert.Equal(7, GlobalProvider.ID_ADMINISTRACION_CENTRAL);
            Assert.Equal(45, GlobalProvider.TIMEOUT_LISTADO);
            Assert.Equal("8", provider.GetParamValueByText("usradmserv"));
            Assert.Equal(Fw.Category, provider.GetParamByText("TimOutList").Category.Name);
            // Only values shorter than three characters are kept, sorted by length and then by
            // text, so "45" comes after the single digits 7, 8 and 9.
            Assert.Equal(new[] { "7", "8", "9", "45" },
                provider.GetParamsValuesByCategoryName("fwconf").Where(v => v.Length < 3).OrderBy(v => v.Length).ThenBy(v => v));
            // An unknown category gives an empty result, while an unknown parameter text throws.
            Assert.Empty(provider.GetByCategoryName("NOSUCHCAT"));
            Assert.Throws<InvalidOperationException>(() => provider.GetParamValueByText("NOSUCHPARAM"));
        }

        [Fact]
        public void Application_settings_and_connection_strings_are_read_typed()
        {
            Assert.Equal("localhost", ConfigReader.Get("host"));
            Assert.Equal(2525, ConfigReader.Get<int>("port"));
            // A missing key returns the type's default, 0 for int, rather than throwing; an
            // existing but non-numeric value such as "localhost" throws FormatException.
            Assert.Equal(0, ConfigReader.Get<int>("no-such-key"));
            Assert.Throws<FormatException>(() => ConfigReader.Get<int>("host"));

            Assert.Equal(2525, SydenoSmtp.Port);
            Assert.Equal("tests@localhost", SydenoSmtp.From);
            Assert.False(SydenoSmtp.EnableSsl);
            Assert.Null(SydenoSmtp.UserName);

            // Both the main and the log connection strings point at the test database.
            Assert.Contains("Database=obvinix_tests", ConnectionStringManager.GetPostgreSQL());
            Assert.Contains("Database=obvinix_tests", ConnectionStringManager.GetLogConnectionString());
        }

        [Fact]
        public void Section_handlers_read_projects_and_area_paths()
        {
            var projects = ((ProjectSectionHandler)ConfigurationManager.GetSection("projects")).Projects.Cast<ProjectConfigElement>().ToList();
            Assert.Equal(new[] { "Web", "App" }, projects.Select(p => p.ProjName));
            Assert.Equal(ProjectTypeEnum.NET_XAM_ANDROID, projects[1].ProjectType);
            Assert.Equal(ProjectBuildVersionEnum.VS2019, projects[0].BuildVersion);
            // BuildVersion is nullable: the first project reads VS2019 and the second reads null.
            Assert.Null(projects[1].BuildVersion);

            var area = ((AreaPathSectionHandler)ConfigurationManager.GetSection("areaPaths")).AreaPaths.Cast<AreaPathConfigElement>().Single();
            Assert.Equal(@"Sydeno\Sprint", area.IterationPathPrefix);
        }

        [Fact]
        public void Global_directory_creates_the_application_folders()
        {
            Assert.StartsWith(AppDomain.CurrentDomain.BaseDirectory, Global.Directory.Root);
            Assert.True(Directory.Exists(Global.Directory.LogsPath));
            Assert.True(Directory.Exists(Global.Directory.Zips));
        }
    }
}
