// Stand-in for the EntityFramework6.Npgsql provider: the DbProviderServices Entity Framework calls.
namespace Npgsql
{
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;

    /// <summary>
    /// Entity Framework services for PostgreSQL through Npgsql: the manifest of store types and one
    /// NpgsqlCommand per command tree. Creating, deleting or checking databases is not offered.
    /// </summary>
    public class NpgsqlServices : DbProviderServices
    {
        public static NpgsqlServices Instance { get; } = new NpgsqlServices();

        // Built on first use: reading the manifest needs Entity Framework's configuration, which
        // is still being built when the services are registered.
        private static readonly System.Lazy<NpgsqlProviderManifest> _Manifiesto = new System.Lazy<NpgsqlProviderManifest>(() => new NpgsqlProviderManifest());

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "PostgreSQL";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return _Manifiesto.Value;
        }

        /// <summary>
        /// The tree's own parameters keep their names (@p__linq__0); the generator adds @p0, @p1...
        /// for the values it carries.
        /// </summary>
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            NpgsqlCommand cmd = new NpgsqlCommand();
            List<NpgsqlParameter> parametros = new List<NpgsqlParameter>();
            cmd.CommandText = GeneradorSql.Generar(commandTree, parametros);
            foreach (KeyValuePair<string, TypeUsage> p in commandTree.Parameters)
                cmd.Parameters.Add(GeneradorSql.CrearParametro(p.Key, p.Value, null));
            cmd.Parameters.AddRange(parametros.ToArray());
            return CreateCommandDefinition(cmd);
        }
    }
}
