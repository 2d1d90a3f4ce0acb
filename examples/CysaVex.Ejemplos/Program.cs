using System;
using CysaVex.Util;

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
                default:
                    Console.WriteLine("Uso: CysaVex.Ejemplos.exe util NIF...");
                    return 1;
            }
        }
    }
}
