using System;
using System.Configuration;
using System.Linq;
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Csv;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.SedeElectronica.I19n;
using CysaVex.SedeElectronica.Sharding;
using CysaVex.Pdf;
using CysaVex.Util;
using CysaVex.Util.Datos;
using Entidad = CysaVex.SedeElectronica.Sharding.Entidad;

namespace CysaVex.Ejemplos
{
    /// <summary>
    /// Un ejemplo corto por librería, elegido por el primer argumento.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "util":
                    // Valida los NIF dados e imprime el tipo de cada uno
                    for (int i = 1; i < args.Length; i++)
                    {
                        Console.WriteLine(args[i] + ": " + Validacion.ValidarNif(args[i]));
                    }
                    return 0;
                case "datos":
                    // Inserta una persona en una transacción y devuelve su clave (connection string "Datos" de App.config)
                    DatosNpg datos = new DatosNpg(ConfigurationManager.ConnectionStrings["Datos"].ConnectionString);
                    using (Transaccion t = datos.IniciarTransaccion())
                    {
                        int id = datos.EjecutarComandoInsert("personas", new[] { new ParColumnaValor("cnombre", args[1]) }, "ipk_persona");
                        t.CommitTransaccion();
                        Console.WriteLine(args[1] + ": " + id + " de " + datos.EjecutarEscalar("SELECT count(*) FROM personas WHERE cnombre=:n", new Parametro("n", args[1])));
                    }
                    return 0;
                case "sharding":
                    // Busca la entidad por dominio o CSV y su base de datos (connection string "ShardingSedeElectronica")
                    Consulta consulta = new Consulta();
                    Entidad e = consulta.LoadEntidadPorDominio(args[1]) ?? consulta.LoadEntidadPorCsv(args[1]);
                    Console.WriteLine(e == null ? "No encontrada" : e.Id + " " + e.Descripcion + ": " + e.CSBdd);
                    return 0;
                case "pdf":
                    // Imprime los metadatos de un PDF y lo deja en otro con las páginas en A4
                    Metadatos m = new Metadatos(args[1]);
                    Console.WriteLine("Título: " + m.Titulo + ", autor: " + m.Autor + ", páginas: " + m.NumPaginas + ", A4: " + m.Dimensiones.EsA4);
                    OperadorPdf.NormalizarTamaño(args[1], args[2], OperadorPdf.AnchoA4, OperadorPdf.AltoA4);
                    Console.WriteLine(args[2] + ": " + new Metadatos(args[2]).Dimensiones.EsA4);
                    return 0;
                case "biofirma":
                    // Pasa cada página del PDF a imagen a 96 ppp, como la librería de firma biométrica
                    var paginas = CysaVex.BioFirma.Libreria.PDF.RasterizarPDF(args[1]);
                    for (int i = 0; i < paginas.Count; i++)
                    {
                        Console.WriteLine("Página " + (i + 1) + ": " + paginas[i].Width + "x" + paginas[i].Height);
                    }
                    return 0;
                case "sede":
                    // Abre el contexto de la entidad por su dominio (sharding) y lista los idiomas de su base de datos
                    using (Contexto contexto = Contexto.Load(args[1], null, new Consulta()))
                    {
                        if (contexto == null)
                        {
                            Console.WriteLine("No encontrada");
                            return 1;
                        }
                        foreach (Idioma idioma in Idioma.List(contexto))
                            Console.WriteLine(idioma.Id + ": " + idioma.Descripcion);
                        // Las entidades de esa base, con la URL de su sede y sus usuarios de servicios web
                        foreach (SedeElectronica.Directorio.Entidad entidad in SedeElectronica.Directorio.Entidad.ListEntidadesEnCluster(contexto))
                            Console.WriteLine(entidad.Id + " " + entidad.Descripcion + ": " + entidad.GetUrlSedeElectronica(contexto, "") + ", " +
                                entidad.ListWSUsers(contexto).Count + " usuarios de servicios web");
                        // Con el id (5 cifras) de una entidad de esa base: su directorio (la raíz se crea la primera vez), un
                        // área con un usuario y la búsqueda de los nodos del usuario
                        if (args.Length > 2 && args[2].Length == 5)
                        {
                            SedeElectronica.Directorio.Entidad entidad = SedeElectronica.Directorio.Entidad.LoadPorId(contexto, args[2]);
                            NodoContenedor raiz = entidad.InicializarDirectorio(contexto);
                            Historico h = new Historico(contexto, "00000000T");
                            NodoContenedor area = raiz.CreateNodoContenedor();
                            area.Descripcion = "Área de ejemplo";
                            area.Save(h);
                            NodoUsuario u = entidad.FindNodoUsuarioByNif(contexto, "00000000T");
                            if (u != null)
                                area.AddNodo(h, u);
                            else
                            {
                                u = area.CreateNodoUsuario();
                                u.Nif = "00000000T";
                                u.Nombre = "Ana";
                                u.Apellido1 = "Pérez";
                                u.Apellido2 = "Gil";
                                u.Save(h);
                            }
                            foreach (Nodo n in new Busqueda { Descripcion = "Ana Pérez" }.BuscarNodos(contexto, raiz))
                                Console.WriteLine(n.Id + ": " + string.Join(" / ", n.GetJerarquia().Select(j => j.Descripcion)));
                        }
                        // Con un CSV (20 caracteres, o 14/15 de Portafirmas y TSA), busca el documento y su fichero
                        else if (args.Length > 2)
                            using (ContextoCsv cc = new ContextoCsv(contexto, args[2]))
                            {
                                Csv csv = Csv.Load(cc, args[2]);
                                Console.WriteLine(csv == null ? "CSV no encontrado" : csv.CodigoCsvFormateado + ": " + csv.Titulo + " (" + csv.Tipo + ", " + csv.FechaCreacion + ") " + csv.FilePathOriginal);
                            }
                    }
                    return 0;
                default:
                    Console.WriteLine("Uso: CysaVex.Ejemplos.exe util NIF... | datos NOMBRE | sharding DOMINIO|CSV | pdf entrada.pdf salida.pdf | biofirma entrada.pdf | sede DOMINIO [CSV|ENTIDAD]");
                    return 1;
            }
        }
    }
}
