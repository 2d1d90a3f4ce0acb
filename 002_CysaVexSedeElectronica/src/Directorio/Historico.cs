/*
 * Appends audit rows to directorio.historico. Each row holds the current local time, the NIF given
 * at construction and a free text, plus whatever columns the node adds. One instance carries the
 * same causing user through every Log call made with it.
 */
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVex.SedeElectronica.Directorio
{
    public class Historico
    {
        private Comun.Contexto _Contexto;
        private string _NifUsuarioCausante;

        public Historico(Comun.Contexto c, string nifUsuarioCausante)
        {
            _Contexto = c;
            _NifUsuarioCausante = nifUsuarioCausante;
        }

        internal void Log(Nodo n, string texto)
        {
            List<ParColumnaValor> lpcv = new List<ParColumnaValor>();
            lpcv.Add(new ParColumnaValor("ttimestamp", DateTime.Now));
            lpcv.Add(new ParColumnaValor("cnifusuariocausante", _NifUsuarioCausante));
            lpcv.Add(new ParColumnaValor("cdescripcion", texto));
            // The node receives the column list before the insert, so it can append its own
            // columns to the same history row.
            n.StoreLog(lpcv);
            _Contexto.DatosSede.EjecutarComandoInsert("historico", lpcv.ToArray(),
                esquema: "directorio");
        }
    }
}
