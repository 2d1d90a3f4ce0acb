// Stand-in for the EntityFramework6.Npgsql provider: the provider manifest (store types and their EDM mapping).
namespace Npgsql
{
    using System;
    using System.Data.Entity.Core;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Xml;

    /// <summary>
    /// Store types of PostgreSQL that the model uses: int2, int4, int8, numeric, bool, varchar,
    /// bpchar, text, date, timestamp and bytea (listed in ProviderManifest.xml). A CLR type with no
    /// store type here throws NotSupportedException when the model is built.
    /// </summary>
    public class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public NpgsqlProviderManifest()
            : base(LeerManifiesto())
        {
        }

        private static XmlReader LeerManifiesto()
        {
            return XmlReader.Create(typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("Npgsql.ProviderManifest.xml"));
        }

        /// <summary>
        /// The schema descriptions are only for design-time tools, which this provider does not serve.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new ProviderIncompatibleException("Información no disponible: " + informationType);
        }

        /// <summary>
        /// Store type → EDM type, keeping the length of strings and the precision of numeric.
        /// </summary>
        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            string nombre = storeType.EdmType.Name.ToLowerInvariant();
            PrimitiveType edm;
            if (!StoreTypeNameToEdmPrimitiveType.TryGetValue(nombre, out edm))
                throw new NotSupportedException("Tipo de PostgreSQL no soportado: " + nombre);
            switch (nombre)
            {
                case "varchar":
                case "bpchar":
                case "text":
                    int? longitud = Faceta<int>(storeType, "MaxLength");
                    return longitud.HasValue
                        ? TypeUsage.CreateStringTypeUsage(edm, true, nombre == "bpchar", longitud.Value)
                        : TypeUsage.CreateStringTypeUsage(edm, true, nombre == "bpchar");
                case "numeric":
                    byte? precision = Faceta<byte>(storeType, "Precision"), escala = Faceta<byte>(storeType, "Scale");
                    return precision.HasValue && escala.HasValue
                        ? TypeUsage.CreateDecimalTypeUsage(edm, precision.Value, escala.Value)
                        : TypeUsage.CreateDecimalTypeUsage(edm);
                case "bytea":
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                case "date":
                case "timestamp":
                    return TypeUsage.CreateDateTimeTypeUsage(edm, null);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        /// <summary>
        /// EDM type → store type: a fixed-length string is bpchar, one with a maximum length
        /// varchar, any other text; DateTime is timestamp (date only where the model names it).
        /// </summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            PrimitiveType primitivo = edmType.EdmType as PrimitiveType;
            if (primitivo == null)
                throw new NotSupportedException("Tipo no soportado: " + edmType.EdmType.Name);
            switch (primitivo.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Int16: return Tipo("int2");
                case PrimitiveTypeKind.Int32: return Tipo("int4");
                case PrimitiveTypeKind.Int64: return Tipo("int8");
                case PrimitiveTypeKind.Boolean: return Tipo("bool");
                case PrimitiveTypeKind.DateTime: return Tipo("timestamp");
                case PrimitiveTypeKind.Binary: return TypeUsage.CreateBinaryTypeUsage(StoreTypeNameToStorePrimitiveType["bytea"], false);
                case PrimitiveTypeKind.Decimal:
                    byte? precision = Faceta<byte>(edmType, "Precision"), escala = Faceta<byte>(edmType, "Scale");
                    return TypeUsage.CreateDecimalTypeUsage(StoreTypeNameToStorePrimitiveType["numeric"], precision ?? 18, escala ?? 2);
                case PrimitiveTypeKind.String:
                    bool fija = Faceta<bool>(edmType, "FixedLength") ?? false;
                    int? longitud = Faceta<int>(edmType, "MaxLength");
                    if (fija)
                        return longitud.HasValue
                            ? TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["bpchar"], true, true, longitud.Value)
                            : TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["bpchar"], true, true);
                    if (longitud.HasValue)
                        return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["varchar"], true, false, longitud.Value);
                    return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["text"], true, false);
                default:
                    throw new NotSupportedException("Tipo no soportado: " + primitivo.PrimitiveTypeKind);
            }
        }

        private TypeUsage Tipo(string nombre)
        {
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[nombre]);
        }

        private static T? Faceta<T>(TypeUsage tipo, string nombre) where T : struct
        {
            Facet f;
            if (tipo.Facets.TryGetValue(nombre, false, out f) && !f.IsUnbounded && f.Value is T)
                return (T)f.Value;
            return null;
        }
    }
}
