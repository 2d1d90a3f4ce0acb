using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace CysaVex.Util
{
	/// <summary>
	/// Owns the Image passed in: rescaling and Dispose dispose it, so it must not be used elsewhere
	/// afterwards.
	/// </summary>
	public class Imagen : IDisposable
	{
		Image _Img;
		protected bool _Disposed = false;

		public Imagen(Image img)
		{
			if (img == null) throw new ArgumentException();

			_Img = img;
		}

		/// <summary>
		/// Reescala la imagen dentro de las dimensiones indicadas - ancho y alto- en caso de que la imagen sea más grande
		/// que dichas dimensiones.
		/// </summary>
		/// <param name="ancho">Ancho de la imagen</param>
		/// <param name="alto">Alto de la imagen</param>
		/// <param name="soloReducir">Sólo reducir el tamaño actual en caso de que sea superior al especificado</param>
		public void ReescalarConservandoProporciones(int ancho, int alto, bool soloReducir)
		{
			// Ancho y alto actuales de la foto
			int anchoFoto = _Img.Width;
			int altoFoto = _Img.Height;

			// Ratios dimensiones Ancho y Alto de destino
			double ratioDestino = (double)ancho / (double)alto;
			// Ratios dimensiones Ancho y Alto de la foto original
			double ratioFoto = (double)anchoFoto / (double)altoFoto;

			// Ancho y Alto de la miniatura calculados
			int nuevoAncho; 
			int nuevoAlto;

			// With soloReducir, the size is kept only when both sides are strictly smaller than
			// the box; without it, small images are enlarged.
			if (anchoFoto < ancho && altoFoto < alto & soloReducir)
			{
				nuevoAncho = anchoFoto;
				nuevoAlto = altoFoto;
			}
			else
			{
				// Fits to the tighter side: 800x600 into 200x200 has ratio 1.33 > 1, giving
				// 200x150. Sizes are truncated.
				if (ratioFoto < ratioDestino)
				{
					nuevoAlto = alto;
					nuevoAncho = (int)(ratioFoto * nuevoAlto);
				}
				else
				{
					nuevoAncho = ancho;
					nuevoAlto = (int)(nuevoAncho / ratioFoto);
				}
			}

			Image newImg = new Bitmap(nuevoAncho, nuevoAlto, PixelFormat.Format24bppRgb);
			((Bitmap)newImg).MakeTransparent();

			try
			{
				using (Graphics gfx = Graphics.FromImage(newImg))
				{
					gfx.SmoothingMode = SmoothingMode.AntiAlias;
					gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

					gfx.DrawImage(_Img, 0, 0, nuevoAncho, nuevoAlto);
				}

				// The old image is disposed only after drawing succeeds; on failure the new bitmap
				// is disposed and _Img stays.
				_Img.Dispose();
				_Img = newImg;
			}
			catch (Exception ex)
			{
				newImg.Dispose();
				throw new Exception(ex.Message, ex);
			}
		}

		/// <summary>
		/// Rellena los espacios libres de la imagen con un color, principalmente útil despues de hacer un
		/// reescalado de las dimensiones de la imagen conservando proporciones.
		/// </summary>
		public void RellenarHastaAjustar(int ancho, int alto, Color relleno)
		{
			// Ancho y alto actuales de la foto
			int anchoFoto = _Img.Width;
			int altoFoto = _Img.Height;

			// Ancho y Alto de la miniatura calculados
			Image newImg = new Bitmap(ancho, alto, PixelFormat.Format24bppRgb);

			try
			{
				using (Graphics gfx = Graphics.FromImage(newImg))
				{
					gfx.Clear(relleno);
					gfx.SmoothingMode = SmoothingMode.AntiAlias;
					gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

					// Centers the image. A smaller box gives negative offsets and crops the edges;
					// 200x150 in 200x200 is drawn at (0, 25).
					gfx.DrawImage(_Img, (int)((ancho - anchoFoto) / 2f), (int)((alto - altoFoto) / 2f), anchoFoto, altoFoto);
				}

				_Img.Dispose();
				_Img = newImg;
			}
			catch (Exception ex)
			{
				newImg.Dispose();
				throw new Exception(ex.Message, ex);
			}
		}

		public void GuardarEn(string rutaDestino, ImageFormat f)
		{
			_Img.Save(rutaDestino, f);
		}

		private ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			// Busca la codificación que se utilizará por extensión
			ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
			for (int i = 0;i <= codecs.Length - 1;i++)
			{
				if (codecs[i].MimeType == mimeType) return codecs[i];
			}
			return null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (_Disposed) return;

			// Ver http://www.codeproject.com/KB/cs/IDisposable_Pattern.aspx
			if (disposing)
			{
				_Img.Dispose();
			}

			// Nota: No tenemos código unmanaged que liberar en este caso.

			_Disposed = true;
		}

		/// <summary>
		/// Dispose(false) does not dispose _Img.
		/// </summary>
		~Imagen()
		{
			Dispose(false);
		}
	}
}
