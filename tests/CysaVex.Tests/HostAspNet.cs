using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace CysaVex.Tests
{
    /// <summary>
    /// Aplicación ASP.NET alojada en el proceso (System.Web.Hosting), para ejecutar código dentro de una petición real.
    /// Ejecutar("Clase.Metodo") llama a un método estático de las pruebas, void M(HttpContext), dentro de la petición.
    /// </summary>
    public static class HostAspNet
    {
        private static Anfitrion _Anfitrion;

        [Serializable]
        public class Respuesta
        {
            public int Estado;
            public Dictionary<string, string> Cabeceras = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public byte[] Cuerpo;
            public string Texto { get { return Encoding.UTF8.GetString(Cuerpo); } }
        }

        public static Respuesta Ejecutar(string metodo, string pagina = "prueba.aspx", string query = "")
        {
            // One host serves every test, and the lock also lets only one request run at a time.
            lock (typeof(HostAspNet))
            {
                if (_Anfitrion == null)
                {
                    // This runs once per test process. Every DLL next to the tests is copied into
                    // bin, where ASP.NET resolves the handler type that web.config registers.
                    string dir = Path.Combine(Path.GetTempPath(), "cysavex-web-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(Path.Combine(dir, "bin"));
                    foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                        File.Copy(f, Path.Combine(dir, "bin", Path.GetFileName(f)));
                    var cs = new StringBuilder();
                    // Each value is escaped as an XML attribute. The <clear/> in web.config leaves
                    // only these connection strings in the hosted application.
                    foreach (ConnectionStringSettings c in ConfigurationManager.ConnectionStrings)
                        cs.AppendFormat("<add name=\"{0}\" connectionString=\"{1}\" />", c.Name, EscaparXml(c.ConnectionString));
                    File.WriteAllText(Path.Combine(dir, "web.config"),
                        "<?xml version=\"1.0\"?><configuration>" + SeccionEntityFramework + "<connectionStrings><clear/>" + cs + "</connectionStrings><system.web>" +
                        "<httpHandlers><add verb=\"*\" path=\"*\" type=\"CysaVex.Tests.HostAspNet+Manejador, CysaVex.Tests\" /></httpHandlers>" +
                        "</system.web>" + ProveedorEntityFramework + "</configuration>");
                    // CreateApplicationHost runs Anfitrion in a new AppDomain rooted at dir. Calls
                    // cross into that domain through the MarshalByRefObject proxy, and each
                    // Respuesta is serialized back, which is why it is [Serializable].
                    _Anfitrion = (Anfitrion)ApplicationHost.CreateApplicationHost(typeof(Anfitrion), "/", dir);
                }
                // The query always starts with m=method, and any extra query is appended after &.
                return _Anfitrion.Procesar(pagina, "m=" + metodo + (query == "" ? "" : "&" + query));
            }
        }

        // El proveedor EF6 de 002 (stubs/Ef6Npgsql), registrado como en App.config
        private const string SeccionEntityFramework = "<configSections><section name=\"entityFramework\" type=\"System.Data.Entity.Internal.ConfigFile.EntityFrameworkSection, EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" /></configSections>";
        private const string ProveedorEntityFramework = "<entityFramework codeConfigurationType=\"Npgsql.ConfiguracionNpgsql, EntityFramework6.Npgsql\" />";

        private static string EscaparXml(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }

        public class Anfitrion : MarshalByRefObject
        {
            /// <summary>
            /// A null lease keeps the proxy alive for as long as the static field holds it.
            /// </summary>
            public override object InitializeLifetimeService() { return null; }

            public Respuesta Procesar(string pagina, string query)
            {
                var wr = new Peticion(pagina, query);
                HttpRuntime.ProcessRequest(wr);
                // ProcessRequest can return before the response has ended. This waits for
                // EndOfRequest for up to 30 seconds, then returns whatever status, headers and
                // body were collected by then.
                wr.Fin.WaitOne(30000);
                return new Respuesta { Estado = wr.Estado, Cabeceras = wr.Cabeceras, Cuerpo = wr.Cuerpo.ToArray() };
            }
        }

        private class Peticion : SimpleWorkerRequest
        {
            public int Estado = 200;
            public Dictionary<string, string> Cabeceras = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public MemoryStream Cuerpo = new MemoryStream();
            public System.Threading.ManualResetEvent Fin = new System.Threading.ManualResetEvent(false);

            public Peticion(string pagina, string query) : base(pagina, query, TextWriter.Null) { }

            public override string GetServerName() { return "localhost"; }
            public override int GetLocalPort() { return 8080; }
            public override void SendStatus(int statusCode, string statusDescription) { Estado = statusCode; }
            public override void SendKnownResponseHeader(int index, string value) { Cabeceras[GetKnownResponseHeaderName(index)] = value; }
            public override void SendUnknownResponseHeader(string name, string value) { Cabeceras[name] = value; }
            public override void SendResponseFromMemory(byte[] data, int length) { Cuerpo.Write(data, 0, length); }
            public override void EndOfRequest() { Fin.Set(); }
        }

        /// <summary>
        /// Manejador de la aplicación: invoca el método estático indicado en el parámetro m.
        /// </summary>
        public class Manejador : IHttpHandler
        {
            public bool IsReusable { get { return true; } }

            public void ProcessRequest(HttpContext context)
            {
                string m = context.Request.QueryString["m"];
                // The method name is what follows the last dot.
                // "CysaVex.Tests.SedeContextoTests.ContextosDeLaPeticion" gives the type
                // "CysaVex.Tests.SedeContextoTests" and the method "ContextosDeLaPeticion".
                int i = m.LastIndexOf('.');
                MethodInfo mi = Type.GetType(m.Substring(0, i)).GetMethod(m.Substring(i + 1));
                try
                {
                    mi.Invoke(null, new object[] { context });
                }
                catch (TargetInvocationException ex)
                {
                    // ThreadAbortException is rethrown so Response.End and redirects can still end
                    // the request. Any other failure becomes a 500 whose body is the exception
                    // text.
                    if (ex.InnerException is System.Threading.ThreadAbortException) throw ex.InnerException;
                    context.Response.StatusCode = 500;
                    context.Response.Write(ex.InnerException.ToString());
                }
            }
        }
    }
}
