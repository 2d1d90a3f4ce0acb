// Stand-in for iText 7.1 (.NET), iText.Kernel.Geom: rectangles, the A4 size, affine transforms and 3×3 matrices.
using System;

namespace iText.Kernel.Geom
{
	/// <summary>
	/// Rectángulo por su esquina inferior izquierda, ancho y alto, en puntos PDF.
	/// </summary>
	public class Rectangle
	{
		protected float x, y, width, height;

		public Rectangle(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float GetX() { return x; }
		public float GetY() { return y; }
		public float GetWidth() { return width; }
		public float GetHeight() { return height; }
	}

	public class PageSize : Rectangle
	{
		public static readonly PageSize A4 = new PageSize(595, 842);

		public PageSize(float width, float height) : base(0, 0, width, height) { }
	}

	/// <summary>
	/// Transformación afín con los coeficientes a b c d e f del operador cm.
	/// </summary>
	public class AffineTransform
	{
		internal double A = 1, B, C, D = 1, E, F;

		public static AffineTransform GetTranslateInstance(double tx, double ty)
		{
			return new AffineTransform { E = tx, F = ty };
		}

		public static AffineTransform GetRotateInstance(double theta)
		{
			double cos = Math.Cos(theta), sin = Math.Sin(theta);
			return new AffineTransform { A = cos, B = sin, C = -sin, D = cos };
		}
	}

	/// <summary>
	/// Matriz 3×3 para vectores fila (x y 1), guardada por filas: I11 I12 I13 I21 … I33.
	/// </summary>
	public class Matrix
	{
		public const int I11 = 0, I12 = 1, I13 = 2, I21 = 3, I22 = 4, I23 = 5, I31 = 6, I32 = 7, I33 = 8;

		private readonly float[] _Vals = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public Matrix() { }

		public Matrix(float tx, float ty)
		{
			_Vals[I31] = tx;
			_Vals[I32] = ty;
		}

		public Matrix(float a, float b, float c, float d, float e, float f)
		{
			_Vals[I11] = a; _Vals[I12] = b;
			_Vals[I21] = c; _Vals[I22] = d;
			_Vals[I31] = e; _Vals[I32] = f;
		}

		public float Get(int index)
		{
			return _Vals[index];
		}

		/// <summary>
		/// Devuelve this × by: aplicar el resultado equivale a aplicar this y después by.
		/// </summary>
		public Matrix Multiply(Matrix by)
		{
			Matrix r = new Matrix();
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					r._Vals[i * 3 + j] = _Vals[i * 3] * by._Vals[j] + _Vals[i * 3 + 1] * by._Vals[3 + j] + _Vals[i * 3 + 2] * by._Vals[6 + j];
			return r;
		}
	}
}
