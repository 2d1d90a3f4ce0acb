/*
 * Pairs a column with the SQL expression for its value and the parameters that expression uses.
 * The two-argument form builds expression ":columna" with one parameter named after the column.
 * For example, ("NOMBRE", x) gives ":NOMBRE" and Parametro("NOMBRE", x).
 */
namespace CysaVex.Util.Datos {
  public class ParColumnaValor {

    protected internal string columna;
    protected internal string expresion;
    protected internal Parametro[] parametros;

    public ParColumnaValor(string columna, object valor) {
      this.columna = columna;
      this.expresion = ":" + columna;
      this.parametros = new Parametro[] { new Parametro(columna, valor) };
    }

    public ParColumnaValor(string columna, string expresion, Parametro[] parametros) {
      this.columna = columna;
      this.expresion = expresion;
      this.parametros = parametros;
    }
  }
}
