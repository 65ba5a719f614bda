// Stand-in for the node host: its configuration store, read from files beside the running program.
using System;
using System.IO;

namespace Node.Core.Data.Interfaces
{
    public interface IConfigurations
    {
        string GetConfig(string name, string type);
    }
}

namespace Node.Core.Data
{
    public class DBManager
    {
        public Interfaces.IConfigurations GetConfigurationsDB()
        {
            return new Configurations.ConfigurationsDB();
        }
    }
}

namespace Node.Core.Configurations
{
    public class ConfigurationsDB : Data.Interfaces.IConfigurations
    {
        public string GetConfig(string name, string type)
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name));
        }
    }
}
