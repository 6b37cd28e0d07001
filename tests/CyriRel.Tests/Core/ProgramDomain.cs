// Test helper: an application domain whose entry assembly carries the product's version, as CyriRel.exe does when the program runs.
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;

// Mono 6.8 can crash the test host when several test classes load the program's assemblies into
// their own domains at once, so the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CyriRel.Tests.Core
{
    /// <summary>
    /// The code reads the database version and the template folder from the entry assembly, which
    /// the test runner leaves unset. This domain's entry assembly is an empty program carrying the
    /// version every CyriRel assembly carries; the project files and the templates of the domain
    /// live in a folder of their own. The domain stays loaded until the test process ends: Mono
    /// 6.8 crashes when a domain that has used SQLite is unloaded.
    /// </summary>
    public sealed class ProgramDomain : IDisposable
    {
        private readonly AppDomain _domain;
        private readonly string _dataHome;

        public ProgramDomain()
        {
            Folder = Path.Combine(Path.GetTempPath(), "CyriRel.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);

            var binFolder = Path.GetDirectoryName(new Uri(typeof(ProgramDomain).Assembly.CodeBase).LocalPath);
            var program = WriteProgram(Folder, typeof(Sytebex.Data.Database.DatabaseController).Assembly.GetName().Version);

            // The templates go to the local application data folder, which Mono takes from
            // XDG_DATA_HOME; a folder of the test's own keeps each run on a fresh template.
            _dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Folder, "AppData"));

            _domain = AppDomain.CreateDomain("CyriRel", null, new AppDomainSetup
            {
                ApplicationBase = binFolder,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            });
            _domain.ExecuteAssembly(program);
        }

        public string Folder { get; }

        /// <summary>
        /// Runs a static method in the domain; it reads its input and leaves its results as
        /// domain data.
        /// </summary>
        public void Run(CrossAppDomainDelegate job) => _domain.DoCallBack(job);

        public void SetData(string name, object value) => _domain.SetData(name, value);

        public T GetData<T>(string name) => (T)_domain.GetData(name);

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        private static string WriteProgram(string folder, Version version)
        {
            var name = new AssemblyName("CyriRel.Program") { Version = version };
            var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, folder);
            var module = assembly.DefineDynamicModule(name.Name, name.Name + ".exe");
            var type = module.DefineType("Program", TypeAttributes.Public | TypeAttributes.Class);
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            assembly.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
            assembly.Save(name.Name + ".exe");
            return Path.Combine(folder, name.Name + ".exe");
        }
    }
}
