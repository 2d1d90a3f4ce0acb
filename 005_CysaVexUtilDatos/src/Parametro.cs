using System;

namespace CysaVex.Util.Datos {
  /// <summary>
  /// Holds the name and value of a query parameter. The VFP builders ignore Nombre.
  /// </summary>
  public class Parametro {

    protected internal string Nombre;
    protected internal object Valor;

    public Parametro(string nombre, Object valor) {
      this.Nombre = nombre;
      this.Valor = valor;
    }

    // Un solo parámetro vale donde se espera un array
    public static implicit operator Parametro[](Parametro p) {
      return p == null ? null : new Parametro[] { p };
    }
  }

}
