// Stand-in for the EntityFramework6.Npgsql provider: its registration with Entity Framework.
namespace Npgsql
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Infrastructure.DependencyResolution;

    /// <summary>
    /// Registers the provider under the invariant name "Npgsql". A context names it with
    /// [DbConfigurationType(typeof(ConfiguracionNpgsql))], or the config file with
    /// &lt;entityFramework codeConfigurationType="Npgsql.ConfiguracionNpgsql, EntityFramework6.Npgsql"&gt;.
    /// </summary>
    public class ConfiguracionNpgsql : DbConfiguration
    {
        public ConfiguracionNpgsql()
        {
            SetProviderFactory("Npgsql", NpgsqlFactory.Instance);
            SetProviderServices("Npgsql", NpgsqlServices.Instance);
            // new ModeloSede(NpgsqlConnection) reaches the provider through the connection's factory.
            AddDependencyResolver(new SingletonDependencyResolver<IProviderInvariantName>(new NombreInvariante(), k => k is NpgsqlFactory));
        }

        private class NombreInvariante : IProviderInvariantName
        {
            public string Name { get { return "Npgsql"; } }
        }
    }
}
