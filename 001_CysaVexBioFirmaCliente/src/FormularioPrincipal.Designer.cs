using CysaVex.BioFirma.Libreria;
using Yort.Ntp;
using Microsoft.VisualBasic.CompilerServices;
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NLog;
using Newtonsoft.Json;
using CysaVex.Util;
using CysaVex.BioFirma.Libreria.NewWsClienteBioFirma;
namespace CysaVex.BioFirma.Cliente
{
	[DesignerGenerated()]
	public partial class FormularioPrincipal : MetroForm
	{
		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			}
			finally {
				base.Dispose(disposing);
			}
		}
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormularioPrincipal));
            this.RichTextBoxLogs = new RichTextBox();
            this.MetroTabControlPestanas = new MetroFramework.Controls.MetroTabControl();
            this.MetroTabPageDatosFirmante = new MetroFramework.Controls.MetroTabPage();
            this.MetroComboBoxTipoDocumento = new MetroFramework.Controls.MetroComboBox();
            this.MetroCheckBoxConfirmacionDatos = new MetroFramework.Controls.MetroCheckBox();
            this.MetroTextBoxNIF = new MetroFramework.Controls.MetroTextBox();
            this.MetroTextBoxApellido2 = new MetroFramework.Controls.MetroTextBox();
            this.MetroTextBoxApellido1 = new MetroFramework.Controls.MetroTextBox();
            this.MetroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.MetroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.MetroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.MetroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.MetroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.MetroTextBoxNombre = new MetroFramework.Controls.MetroTextBox();
            this.MetroTabPageCapturarFirma = new System.Windows.Forms.TabPage();
            this.PictureBoxFirma = new System.Windows.Forms.PictureBox();
            this.MetroPanelFirma = new MetroFramework.Controls.MetroPanel();
            this.MetroCheckBoxConfirmacionFirma = new MetroFramework.Controls.MetroCheckBox();
            this.MetroTabPageLogs = new MetroFramework.Controls.MetroTabPage();
            this.MetroTextBoxResultado = new MetroFramework.Controls.MetroTextBox();
            this.MetroTextBoxInfo = new MetroFramework.Controls.MetroTextBox();
            this.MetroLabelMotivo = new MetroFramework.Controls.MetroLabel();
            this.FlowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.MetroButtonSiguiente = new MetroFramework.Controls.MetroButton();
            this.MetroButtonRepetirFirma = new MetroFramework.Controls.MetroButton();
            this.MetroButtonAtras = new MetroFramework.Controls.MetroButton();
            this.MetroButtonSalir = new MetroFramework.Controls.MetroButton();
            this.MetroComboBoxPais = new MetroFramework.Controls.MetroComboBox();
            this.MetroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.MetroTabControlPestanas.SuspendLayout();
            this.MetroTabPageDatosFirmante.SuspendLayout();
            this.MetroTabPageCapturarFirma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxFirma)).BeginInit();
            this.MetroPanelFirma.SuspendLayout();
            this.MetroTabPageLogs.SuspendLayout();
            this.FlowLayoutPanel1.SuspendLayout();
            this.MetroPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // RichTextBoxLogs
            // 
            this.RichTextBoxLogs.BackColor = System.Drawing.SystemColors.Window;
            this.RichTextBoxLogs.Dock = DockStyle.Fill;
            this.RichTextBoxLogs.Location = new Point(5, 28);
            this.RichTextBoxLogs.Name = "RichTextBoxLogs";
            this.RichTextBoxLogs.ReadOnly = true;
            this.RichTextBoxLogs.Size = new Size(638, 116);
            this.RichTextBoxLogs.TabIndex = 1;
            this.RichTextBoxLogs.Text = "";
            // 
            // MetroTabControlPestanas
            // 
            this.MetroTabControlPestanas.Controls.Add(this.MetroTabPageDatosFirmante);
            this.MetroTabControlPestanas.Controls.Add(this.MetroTabPageCapturarFirma);
            this.MetroTabControlPestanas.Controls.Add(this.MetroTabPageLogs);
            this.MetroTabControlPestanas.Dock = DockStyle.Fill;
            this.MetroTabControlPestanas.Location = new Point(20, 108);
            this.MetroTabControlPestanas.Name = "MetroTabControlPestanas";
            this.MetroTabControlPestanas.SelectedIndex = 0;
            this.MetroTabControlPestanas.Size = new Size(656, 258);
            this.MetroTabControlPestanas.Style = MetroFramework.MetroColorStyle.Red;
            this.MetroTabControlPestanas.TabIndex = 0;
            this.MetroTabControlPestanas.UseSelectable = true;
            // 
            // MetroTabPageDatosFirmante
            // 
            this.MetroTabPageDatosFirmante.AutoScroll = true;
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroPanel1);
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroCheckBoxConfirmacionDatos);
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroTextBoxApellido2);
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroTextBoxApellido1);
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroLabel6);
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroLabel5);
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroLabel1);
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroLabel7);
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroLabel4);
            this.MetroTabPageDatosFirmante.Controls.Add(this.MetroTextBoxNombre);
            this.MetroTabPageDatosFirmante.HorizontalScrollbar = true;
            this.MetroTabPageDatosFirmante.HorizontalScrollbarBarColor = true;
            this.MetroTabPageDatosFirmante.HorizontalScrollbarHighlightOnWheel = false;
            this.MetroTabPageDatosFirmante.HorizontalScrollbarSize = 10;
            this.MetroTabPageDatosFirmante.Location = new Point(4, 38);
            this.MetroTabPageDatosFirmante.Name = "MetroTabPageDatosFirmante";
            this.MetroTabPageDatosFirmante.Padding = new System.Windows.Forms.Padding(5);
            this.MetroTabPageDatosFirmante.Size = new Size(648, 216);
            this.MetroTabPageDatosFirmante.TabIndex = 0;
            this.MetroTabPageDatosFirmante.Text = "Datos del firmante";
            this.MetroTabPageDatosFirmante.VerticalScrollbar = true;
            this.MetroTabPageDatosFirmante.VerticalScrollbarBarColor = true;
            this.MetroTabPageDatosFirmante.VerticalScrollbarHighlightOnWheel = false;
            this.MetroTabPageDatosFirmante.VerticalScrollbarSize = 10;
            // 
            // MetroComboBoxTipoDocumento
            // 
            this.MetroComboBoxTipoDocumento.Dock = DockStyle.Left;
            this.MetroComboBoxTipoDocumento.FormattingEnabled = true;
            this.MetroComboBoxTipoDocumento.ItemHeight = 23;
            this.MetroComboBoxTipoDocumento.Items.AddRange(new object[] {
            "NIF/NIE",
            "Pasaporte",
            "UE"});
            this.MetroComboBoxTipoDocumento.Location = new Point(0, 0);
            this.MetroComboBoxTipoDocumento.Name = "MetroComboBoxTipoDocumento";
            this.MetroComboBoxTipoDocumento.Size = new Size(98, 29);
            this.MetroComboBoxTipoDocumento.TabIndex = 11;
            this.MetroComboBoxTipoDocumento.UseSelectable = true;
            // 
            // MetroCheckBoxConfirmacionDatos
            // 
            this.MetroCheckBoxConfirmacionDatos.AutoSize = true;
            this.MetroCheckBoxConfirmacionDatos.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.MetroCheckBoxConfirmacionDatos.ForeColor = System.Drawing.Color.Black;
            this.MetroCheckBoxConfirmacionDatos.Location = new Point(10, 197);
            this.MetroCheckBoxConfirmacionDatos.Margin = new System.Windows.Forms.Padding(2);
            this.MetroCheckBoxConfirmacionDatos.Name = "MetroCheckBoxConfirmacionDatos";
            this.MetroCheckBoxConfirmacionDatos.Size = new Size(615, 19);
            this.MetroCheckBoxConfirmacionDatos.TabIndex = 4;
            this.MetroCheckBoxConfirmacionDatos.Text = "Confirmo que los datos anteriores coinciden con los que aparecen en el documento identificativo";
            this.MetroCheckBoxConfirmacionDatos.UseSelectable = true;
            // 
            // MetroTextBoxNIF
            // 
            this.MetroTextBoxNIF.CustomButton.Image = null;
            this.MetroTextBoxNIF.CustomButton.Location = new Point(143, 1);
            this.MetroTextBoxNIF.CustomButton.Name = "";
            this.MetroTextBoxNIF.CustomButton.Size = new Size(27, 27);
            this.MetroTextBoxNIF.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.MetroTextBoxNIF.CustomButton.TabIndex = 1;
            this.MetroTextBoxNIF.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.MetroTextBoxNIF.CustomButton.UseSelectable = true;
            this.MetroTextBoxNIF.CustomButton.Visible = false;
            this.MetroTextBoxNIF.Dock = DockStyle.Fill;
            this.MetroTextBoxNIF.FontSize = MetroFramework.MetroTextBoxSize.Tall;
            this.MetroTextBoxNIF.Lines = new string[0];
            this.MetroTextBoxNIF.Location = new Point(194, 0);
            this.MetroTextBoxNIF.MaxLength = 10;
            this.MetroTextBoxNIF.Name = "MetroTextBoxNIF";
            this.MetroTextBoxNIF.PasswordChar = '\0';
            this.MetroTextBoxNIF.PromptText = "Documento (NIF/NIE/Pasaporte)";
            this.MetroTextBoxNIF.ScrollBars = ScrollBars.None;
            this.MetroTextBoxNIF.SelectedText = "";
            this.MetroTextBoxNIF.SelectionLength = 0;
            this.MetroTextBoxNIF.SelectionStart = 0;
            this.MetroTextBoxNIF.ShortcutsEnabled = true;
            this.MetroTextBoxNIF.Size = new Size(171, 29);
            this.MetroTextBoxNIF.TabIndex = 0;
            this.MetroTextBoxNIF.UseSelectable = true;
            this.MetroTextBoxNIF.WaterMark = "Documento (NIF/NIE/Pasaporte)";
            this.MetroTextBoxNIF.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.MetroTextBoxNIF.WaterMarkFont = new Font("Segoe UI", 12f, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // MetroTextBoxApellido2
            // 
            this.MetroTextBoxApellido2.CustomButton.Image = null;
            this.MetroTextBoxApellido2.CustomButton.Location = new Point(343, 1);
            this.MetroTextBoxApellido2.CustomButton.Name = "";
            this.MetroTextBoxApellido2.CustomButton.Size = new Size(21, 21);
            this.MetroTextBoxApellido2.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.MetroTextBoxApellido2.CustomButton.TabIndex = 1;
            this.MetroTextBoxApellido2.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.MetroTextBoxApellido2.CustomButton.UseSelectable = true;
            this.MetroTextBoxApellido2.CustomButton.Visible = false;
            this.MetroTextBoxApellido2.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.MetroTextBoxApellido2.Lines = new string[0];
            this.MetroTextBoxApellido2.Location = new Point(147, 147);
            this.MetroTextBoxApellido2.MaxLength = 250;
            this.MetroTextBoxApellido2.Name = "MetroTextBoxApellido2";
            this.MetroTextBoxApellido2.PasswordChar = '\0';
            this.MetroTextBoxApellido2.PromptText = "Segundo apellido";
            this.MetroTextBoxApellido2.ScrollBars = ScrollBars.None;
            this.MetroTextBoxApellido2.SelectedText = "";
            this.MetroTextBoxApellido2.SelectionLength = 0;
            this.MetroTextBoxApellido2.SelectionStart = 0;
            this.MetroTextBoxApellido2.ShortcutsEnabled = true;
            this.MetroTextBoxApellido2.Size = new Size(365, 23);
            this.MetroTextBoxApellido2.TabIndex = 3;
            this.MetroTextBoxApellido2.UseSelectable = true;
            this.MetroTextBoxApellido2.WaterMark = "Segundo apellido";
            this.MetroTextBoxApellido2.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.MetroTextBoxApellido2.WaterMarkFont = new Font("Segoe UI", 12f, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // MetroTextBoxApellido1
            // 
            this.MetroTextBoxApellido1.CustomButton.Image = null;
            this.MetroTextBoxApellido1.CustomButton.Location = new Point(343, 1);
            this.MetroTextBoxApellido1.CustomButton.Name = "";
            this.MetroTextBoxApellido1.CustomButton.Size = new Size(21, 21);
            this.MetroTextBoxApellido1.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.MetroTextBoxApellido1.CustomButton.TabIndex = 1;
            this.MetroTextBoxApellido1.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.MetroTextBoxApellido1.CustomButton.UseSelectable = true;
            this.MetroTextBoxApellido1.CustomButton.Visible = false;
            this.MetroTextBoxApellido1.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.MetroTextBoxApellido1.Lines = new string[0];
            this.MetroTextBoxApellido1.Location = new Point(147, 118);
            this.MetroTextBoxApellido1.MaxLength = 250;
            this.MetroTextBoxApellido1.Name = "MetroTextBoxApellido1";
            this.MetroTextBoxApellido1.PasswordChar = '\0';
            this.MetroTextBoxApellido1.PromptText = "Primer apellido";
            this.MetroTextBoxApellido1.ScrollBars = ScrollBars.None;
            this.MetroTextBoxApellido1.SelectedText = "";
            this.MetroTextBoxApellido1.SelectionLength = 0;
            this.MetroTextBoxApellido1.SelectionStart = 0;
            this.MetroTextBoxApellido1.ShortcutsEnabled = true;
            this.MetroTextBoxApellido1.Size = new Size(365, 23);
            this.MetroTextBoxApellido1.TabIndex = 2;
            this.MetroTextBoxApellido1.UseSelectable = true;
            this.MetroTextBoxApellido1.WaterMark = "Primer apellido";
            this.MetroTextBoxApellido1.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.MetroTextBoxApellido1.WaterMarkFont = new Font("Segoe UI", 12f, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // MetroLabel6
            // 
            this.MetroLabel6.AutoSize = true;
            this.MetroLabel6.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.MetroLabel6.Location = new Point(10, 149);
            this.MetroLabel6.Name = "MetroLabel6";
            this.MetroLabel6.Size = new Size(131, 19);
            this.MetroLabel6.TabIndex = 10;
            this.MetroLabel6.Text = "Segundo apellido:";
            // 
            // MetroLabel5
            // 
            this.MetroLabel5.AutoSize = true;
            this.MetroLabel5.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.MetroLabel5.Location = new Point(10, 120);
            this.MetroLabel5.Name = "MetroLabel5";
            this.MetroLabel5.Size = new Size(118, 19);
            this.MetroLabel5.TabIndex = 10;
            this.MetroLabel5.Text = "Primer apellido:";
            // 
            // MetroLabel1
            // 
            this.MetroLabel1.AutoSize = true;
            this.MetroLabel1.Location = new Point(10, 19);
            this.MetroLabel1.Name = "MetroLabel1";
            this.MetroLabel1.Size = new Size(593, 19);
            this.MetroLabel1.TabIndex = 0;
            this.MetroLabel1.Text = "Introduzca o verifique los siguientes datos según figuran en el documento identifi" + "cativo del firmante:";
            this.MetroLabel1.UseCustomForeColor = true;
            // 
            // MetroLabel7
            // 
            this.MetroLabel7.AutoSize = true;
            this.MetroLabel7.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.MetroLabel7.Location = new Point(10, 62);
            this.MetroLabel7.Name = "MetroLabel7";
            this.MetroLabel7.Size = new Size(90, 19);
            this.MetroLabel7.TabIndex = 10;
            this.MetroLabel7.Text = "Documento:";
            // 
            // MetroLabel4
            // 
            this.MetroLabel4.AutoSize = true;
            this.MetroLabel4.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.MetroLabel4.Location = new Point(10, 91);
            this.MetroLabel4.Name = "MetroLabel4";
            this.MetroLabel4.Size = new Size(69, 19);
            this.MetroLabel4.TabIndex = 10;
            this.MetroLabel4.Text = "Nombre:";
            // 
            // MetroTextBoxNombre
            // 
            this.MetroTextBoxNombre.CustomButton.Image = null;
            this.MetroTextBoxNombre.CustomButton.Location = new Point(343, 1);
            this.MetroTextBoxNombre.CustomButton.Name = "";
            this.MetroTextBoxNombre.CustomButton.Size = new Size(21, 21);
            this.MetroTextBoxNombre.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.MetroTextBoxNombre.CustomButton.TabIndex = 1;
            this.MetroTextBoxNombre.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.MetroTextBoxNombre.CustomButton.UseSelectable = true;
            this.MetroTextBoxNombre.CustomButton.Visible = false;
            this.MetroTextBoxNombre.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.MetroTextBoxNombre.Lines = new string[0];
            this.MetroTextBoxNombre.Location = new Point(147, 88);
            this.MetroTextBoxNombre.MaxLength = 250;
            this.MetroTextBoxNombre.Name = "MetroTextBoxNombre";
            this.MetroTextBoxNombre.PasswordChar = '\0';
            this.MetroTextBoxNombre.PromptText = "Nombre";
            this.MetroTextBoxNombre.ScrollBars = ScrollBars.None;
            this.MetroTextBoxNombre.SelectedText = "";
            this.MetroTextBoxNombre.SelectionLength = 0;
            this.MetroTextBoxNombre.SelectionStart = 0;
            this.MetroTextBoxNombre.ShortcutsEnabled = true;
            this.MetroTextBoxNombre.Size = new Size(365, 23);
            this.MetroTextBoxNombre.TabIndex = 1;
            this.MetroTextBoxNombre.UseSelectable = true;
            this.MetroTextBoxNombre.WaterMark = "Nombre";
            this.MetroTextBoxNombre.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.MetroTextBoxNombre.WaterMarkFont = new Font("Segoe UI", 12f, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // MetroTabPageCapturarFirma
            // 
            this.MetroTabPageCapturarFirma.Controls.Add(this.PictureBoxFirma);
            this.MetroTabPageCapturarFirma.Controls.Add(this.MetroPanelFirma);
            this.MetroTabPageCapturarFirma.Location = new Point(4, 38);
            this.MetroTabPageCapturarFirma.Margin = new System.Windows.Forms.Padding(2);
            this.MetroTabPageCapturarFirma.Name = "MetroTabPageCapturarFirma";
            this.MetroTabPageCapturarFirma.Size = new Size(648, 216);
            this.MetroTabPageCapturarFirma.TabIndex = 2;
            this.MetroTabPageCapturarFirma.Text = "Firma";
            // 
            // PictureBoxFirma
            // 
            this.PictureBoxFirma.BackColor = System.Drawing.Color.Transparent;
            this.PictureBoxFirma.BackgroundImageLayout = ImageLayout.Zoom;
            this.PictureBoxFirma.Dock = DockStyle.Fill;
            this.PictureBoxFirma.Location = new Point(0, 0);
            this.PictureBoxFirma.Name = "PictureBoxFirma";
            this.PictureBoxFirma.Size = new Size(648, 174);
            this.PictureBoxFirma.TabIndex = 2;
            this.PictureBoxFirma.TabStop = false;
            // 
            // MetroPanelFirma
            // 
            this.MetroPanelFirma.Controls.Add(this.MetroCheckBoxConfirmacionFirma);
            this.MetroPanelFirma.Dock = DockStyle.Bottom;
            this.MetroPanelFirma.HorizontalScrollbarBarColor = true;
            this.MetroPanelFirma.HorizontalScrollbarHighlightOnWheel = false;
            this.MetroPanelFirma.HorizontalScrollbarSize = 6;
            this.MetroPanelFirma.Location = new Point(0, 174);
            this.MetroPanelFirma.Margin = new System.Windows.Forms.Padding(2);
            this.MetroPanelFirma.Name = "MetroPanelFirma";
            this.MetroPanelFirma.Size = new Size(648, 42);
            this.MetroPanelFirma.TabIndex = 12;
            this.MetroPanelFirma.VerticalScrollbarBarColor = true;
            this.MetroPanelFirma.VerticalScrollbarHighlightOnWheel = false;
            this.MetroPanelFirma.VerticalScrollbarSize = 7;
            // 
            // MetroCheckBoxConfirmacionFirma
            // 
            this.MetroCheckBoxConfirmacionFirma.AutoSize = true;
            this.MetroCheckBoxConfirmacionFirma.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.MetroCheckBoxConfirmacionFirma.Location = new Point(13, 16);
            this.MetroCheckBoxConfirmacionFirma.Margin = new System.Windows.Forms.Padding(2);
            this.MetroCheckBoxConfirmacionFirma.Name = "MetroCheckBoxConfirmacionFirma";
            this.MetroCheckBoxConfirmacionFirma.Size = new Size(569, 19);
            this.MetroCheckBoxConfirmacionFirma.TabIndex = 0;
            this.MetroCheckBoxConfirmacionFirma.Text = "Confirmo que la firma anterior coincide con la que aparece en el documento identifi" + "cativo";
            this.MetroCheckBoxConfirmacionFirma.UseSelectable = true;
            // 
            // MetroTabPageLogs
            // 
            this.MetroTabPageLogs.Controls.Add(this.RichTextBoxLogs);
            this.MetroTabPageLogs.Controls.Add(this.MetroTextBoxResultado);
            this.MetroTabPageLogs.Controls.Add(this.MetroTextBoxInfo);
            this.MetroTabPageLogs.HorizontalScrollbarBarColor = true;
            this.MetroTabPageLogs.HorizontalScrollbarHighlightOnWheel = false;
            this.MetroTabPageLogs.HorizontalScrollbarSize = 10;
            this.MetroTabPageLogs.Location = new Point(4, 38);
            this.MetroTabPageLogs.Name = "MetroTabPageLogs";
            this.MetroTabPageLogs.Padding = new System.Windows.Forms.Padding(5);
            this.MetroTabPageLogs.Size = new Size(648, 216);
            this.MetroTabPageLogs.TabIndex = 1;
            this.MetroTabPageLogs.Text = "Logs";
            this.MetroTabPageLogs.VerticalScrollbarBarColor = true;
            this.MetroTabPageLogs.VerticalScrollbarHighlightOnWheel = false;
            this.MetroTabPageLogs.VerticalScrollbarSize = 10;
            // 
            // MetroTextBoxResultado
            // 
            this.MetroTextBoxResultado.CustomButton.Image = null;
            this.MetroTextBoxResultado.CustomButton.Location = new Point(572, 1);
            this.MetroTextBoxResultado.CustomButton.Name = "";
            this.MetroTextBoxResultado.CustomButton.Size = new Size(65, 65);
            this.MetroTextBoxResultado.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.MetroTextBoxResultado.CustomButton.TabIndex = 1;
            this.MetroTextBoxResultado.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.MetroTextBoxResultado.CustomButton.UseSelectable = true;
            this.MetroTextBoxResultado.CustomButton.Visible = false;
            this.MetroTextBoxResultado.Dock = DockStyle.Bottom;
            this.MetroTextBoxResultado.Lines = new string[0];
            this.MetroTextBoxResultado.Location = new Point(5, 144);
            this.MetroTextBoxResultado.MaxLength = 32767;
            this.MetroTextBoxResultado.Multiline = true;
            this.MetroTextBoxResultado.Name = "MetroTextBoxResultado";
            this.MetroTextBoxResultado.PasswordChar = '\0';
            this.MetroTextBoxResultado.PromptText = "Resultado firma";
            this.MetroTextBoxResultado.ScrollBars = ScrollBars.Both;
            this.MetroTextBoxResultado.SelectedText = "";
            this.MetroTextBoxResultado.SelectionLength = 0;
            this.MetroTextBoxResultado.SelectionStart = 0;
            this.MetroTextBoxResultado.ShortcutsEnabled = true;
            this.MetroTextBoxResultado.Size = new Size(638, 67);
            this.MetroTextBoxResultado.TabIndex = 2;
            this.MetroTextBoxResultado.UseSelectable = true;
            this.MetroTextBoxResultado.WaterMark = "Resultado firma";
            this.MetroTextBoxResultado.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.MetroTextBoxResultado.WaterMarkFont = new Font("Segoe UI", 12f, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // MetroTextBoxInfo
            // 
            this.MetroTextBoxInfo.CustomButton.Image = null;
            this.MetroTextBoxInfo.CustomButton.Location = new Point(616, 1);
            this.MetroTextBoxInfo.CustomButton.Name = "";
            this.MetroTextBoxInfo.CustomButton.Size = new Size(21, 21);
            this.MetroTextBoxInfo.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.MetroTextBoxInfo.CustomButton.TabIndex = 1;
            this.MetroTextBoxInfo.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.MetroTextBoxInfo.CustomButton.UseSelectable = true;
            this.MetroTextBoxInfo.CustomButton.Visible = false;
            this.MetroTextBoxInfo.Dock = DockStyle.Top;
            this.MetroTextBoxInfo.Lines = new string[0];
            this.MetroTextBoxInfo.Location = new Point(5, 5);
            this.MetroTextBoxInfo.MaxLength = 32767;
            this.MetroTextBoxInfo.Name = "MetroTextBoxInfo";
            this.MetroTextBoxInfo.PasswordChar = '\0';
            this.MetroTextBoxInfo.PromptText = "Parámetros de entrada";
            this.MetroTextBoxInfo.ScrollBars = ScrollBars.None;
            this.MetroTextBoxInfo.SelectedText = "";
            this.MetroTextBoxInfo.SelectionLength = 0;
            this.MetroTextBoxInfo.SelectionStart = 0;
            this.MetroTextBoxInfo.ShortcutsEnabled = true;
            this.MetroTextBoxInfo.Size = new Size(638, 23);
            this.MetroTextBoxInfo.TabIndex = 0;
            this.MetroTextBoxInfo.UseSelectable = true;
            this.MetroTextBoxInfo.WaterMark = "Parámetros de entrada";
            this.MetroTextBoxInfo.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.MetroTextBoxInfo.WaterMarkFont = new Font("Segoe UI", 12f, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // MetroLabelMotivo
            // 
            this.MetroLabelMotivo.Dock = DockStyle.Top;
            this.MetroLabelMotivo.Location = new Point(20, 60);
            this.MetroLabelMotivo.Margin = new System.Windows.Forms.Padding(13);
            this.MetroLabelMotivo.Name = "MetroLabelMotivo";
            this.MetroLabelMotivo.Size = new Size(656, 48);
            this.MetroLabelMotivo.TabIndex = 0;
            this.MetroLabelMotivo.Text = "Motivo de la firma";
            this.MetroLabelMotivo.TextAlign = ContentAlignment.MiddleCenter;
            this.MetroLabelMotivo.Visible = false;
            this.MetroLabelMotivo.UseCustomForeColor = true;
            // 
            // FlowLayoutPanel1
            // 
            this.FlowLayoutPanel1.Controls.Add(this.MetroButtonSiguiente);
            this.FlowLayoutPanel1.Controls.Add(this.MetroButtonRepetirFirma);
            this.FlowLayoutPanel1.Controls.Add(this.MetroButtonAtras);
            this.FlowLayoutPanel1.Controls.Add(this.MetroButtonSalir);
            this.FlowLayoutPanel1.Dock = DockStyle.Bottom;
            this.FlowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.FlowLayoutPanel1.Location = new Point(20, 366);
            this.FlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.FlowLayoutPanel1.Name = "FlowLayoutPanel1";
            this.FlowLayoutPanel1.Size = new Size(656, 34);
            this.FlowLayoutPanel1.TabIndex = 11;
            // 
            // MetroButtonSiguiente
            // 
            this.MetroButtonSiguiente.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.MetroButtonSiguiente.Location = new Point(531, 2);
            this.MetroButtonSiguiente.Margin = new System.Windows.Forms.Padding(2);
            this.MetroButtonSiguiente.Name = "MetroButtonSiguiente";
            this.MetroButtonSiguiente.Size = new Size(123, 31);
            this.MetroButtonSiguiente.TabIndex = 3;
            this.MetroButtonSiguiente.Text = "&Siguiente";
            this.MetroButtonSiguiente.UseSelectable = true;
            // 
            // MetroButtonRepetirFirma
            // 
            this.MetroButtonRepetirFirma.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.MetroButtonRepetirFirma.Location = new Point(404, 2);
            this.MetroButtonRepetirFirma.Margin = new System.Windows.Forms.Padding(2);
            this.MetroButtonRepetirFirma.Name = "MetroButtonRepetirFirma";
            this.MetroButtonRepetirFirma.Size = new Size(123, 31);
            this.MetroButtonRepetirFirma.TabIndex = 2;
            this.MetroButtonRepetirFirma.Text = "&Repetir firma";
            this.MetroButtonRepetirFirma.UseSelectable = true;
            this.MetroButtonRepetirFirma.Visible = false;
            // 
            // MetroButtonAtras
            // 
            this.MetroButtonAtras.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.MetroButtonAtras.Location = new Point(277, 2);
            this.MetroButtonAtras.Margin = new System.Windows.Forms.Padding(2);
            this.MetroButtonAtras.Name = "MetroButtonAtras";
            this.MetroButtonAtras.Size = new Size(123, 31);
            this.MetroButtonAtras.TabIndex = 1;
            this.MetroButtonAtras.Text = "&Atrás";
            this.MetroButtonAtras.UseSelectable = true;
            this.MetroButtonAtras.Visible = false;
            // 
            // MetroButtonSalir
            // 
            this.MetroButtonSalir.DialogResult = DialogResult.Cancel;
            this.MetroButtonSalir.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.MetroButtonSalir.Location = new Point(150, 2);
            this.MetroButtonSalir.Margin = new System.Windows.Forms.Padding(2);
            this.MetroButtonSalir.Name = "MetroButtonSalir";
            this.MetroButtonSalir.Size = new Size(123, 31);
            this.MetroButtonSalir.TabIndex = 0;
            this.MetroButtonSalir.Text = "&Salir";
            this.MetroButtonSalir.UseSelectable = true;
            // 
            // MetroComboBoxPais
            // 
            this.MetroComboBoxPais.Dock = DockStyle.Left;
            this.MetroComboBoxPais.FormattingEnabled = true;
            this.MetroComboBoxPais.ItemHeight = 23;
            this.MetroComboBoxPais.Location = new Point(98, 0);
            this.MetroComboBoxPais.Name = "MetroComboBoxPais";
            this.MetroComboBoxPais.Size = new Size(96, 29);
            this.MetroComboBoxPais.TabIndex = 12;
            this.MetroComboBoxPais.UseSelectable = true;
            this.MetroComboBoxPais.Visible = false;
            // 
            // MetroPanel1
            //
            this.MetroPanel1.Controls.Add(this.MetroTextBoxNIF);
            this.MetroPanel1.Controls.Add(this.MetroComboBoxPais);
            this.MetroPanel1.Controls.Add(this.MetroComboBoxTipoDocumento);
            this.MetroPanel1.HorizontalScrollbarBarColor = true;
            this.MetroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.MetroPanel1.HorizontalScrollbarSize = 10;
            this.MetroPanel1.Location = new Point(147, 53);
            this.MetroPanel1.Name = "MetroPanel1";
            this.MetroPanel1.Size = new Size(365, 29);
            this.MetroPanel1.TabIndex = 11;
            this.MetroPanel1.VerticalScrollbarBarColor = true;
            this.MetroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.MetroPanel1.VerticalScrollbarSize = 10;
            // 
            // FormularioPrincipal
            // 
            this.AcceptButton = this.MetroButtonSiguiente;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.MetroButtonSalir;
            this.ClientSize = new Size(696, 420);
            this.Controls.Add(this.MetroTabControlPestanas);
            this.Controls.Add(this.FlowLayoutPanel1);
            this.Controls.Add(this.MetroLabelMotivo);
            this.Icon = ( System.Drawing.Icon )( resources.GetObject("$this.Icon"));
            this.Name = "FormularioPrincipal";
            this.Style = MetroFramework.MetroColorStyle.Red;
            this.Text = "BioFirma Sede Electrónica";
            this.MetroTabControlPestanas.ResumeLayout(false);
            this.MetroTabPageDatosFirmante.ResumeLayout(false);
            this.MetroTabPageDatosFirmante.PerformLayout();
            this.MetroTabPageCapturarFirma.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxFirma)).EndInit();
            this.MetroPanelFirma.ResumeLayout(false);
            this.MetroPanelFirma.PerformLayout();
            this.MetroTabPageLogs.ResumeLayout(false);
            this.FlowLayoutPanel1.ResumeLayout(false);
            this.MetroPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        private RichTextBox _RichTextBoxLogs;

        internal virtual RichTextBox RichTextBoxLogs
        {
            get
            {
                return _RichTextBoxLogs;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _RichTextBoxLogs = value;
            }
        }

        private MetroFramework.Controls.MetroTabControl _MetroTabControlPestanas;

        internal virtual MetroFramework.Controls.MetroTabControl MetroTabControlPestanas
        {
            get
            {
                return _MetroTabControlPestanas;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.TabControlCancelEventHandler value_Selecting = new System.Windows.Forms.TabControlCancelEventHandler(MetroTabControlPestanas_Selecting);
                if (_MetroTabControlPestanas != null)
                {
                    _MetroTabControlPestanas.Selecting -= value_Selecting;
                }

                _MetroTabControlPestanas = value;
                if (_MetroTabControlPestanas != null)
                {
                    _MetroTabControlPestanas.Selecting += value_Selecting;
                }
            }
        }

        private MetroFramework.Controls.MetroTabPage _MetroTabPageDatosFirmante;

        internal virtual MetroFramework.Controls.MetroTabPage MetroTabPageDatosFirmante
        {
            get
            {
                return _MetroTabPageDatosFirmante;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroTabPageDatosFirmante = value;
            }
        }

        private MetroFramework.Controls.MetroTabPage _MetroTabPageLogs;

        internal virtual MetroFramework.Controls.MetroTabPage MetroTabPageLogs
        {
            get
            {
                return _MetroTabPageLogs;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroTabPageLogs = value;
            }
        }

        private MetroFramework.Controls.MetroTextBox _MetroTextBoxApellido2;

        internal virtual MetroFramework.Controls.MetroTextBox MetroTextBoxApellido2
        {
            get
            {
                return _MetroTextBoxApellido2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroTextBoxApellido2 = value;
            }
        }

        private MetroFramework.Controls.MetroTextBox _MetroTextBoxApellido1;

        internal virtual MetroFramework.Controls.MetroTextBox MetroTextBoxApellido1
        {
            get
            {
                return _MetroTextBoxApellido1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroTextBoxApellido1 = value;
            }
        }

        private MetroFramework.Controls.MetroTextBox _MetroTextBoxNombre;

        internal virtual MetroFramework.Controls.MetroTextBox MetroTextBoxNombre
        {
            get
            {
                return _MetroTextBoxNombre;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroTextBoxNombre = value;
            }
        }

        private MetroFramework.Controls.MetroTextBox _MetroTextBoxNIF;

        internal virtual MetroFramework.Controls.MetroTextBox MetroTextBoxNIF
        {
            get
            {
                return _MetroTextBoxNIF;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroTextBoxNIF = value;
            }
        }

        private MetroFramework.Controls.MetroTextBox _MetroTextBoxResultado;

        internal virtual MetroFramework.Controls.MetroTextBox MetroTextBoxResultado
        {
            get
            {
                return _MetroTextBoxResultado;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroTextBoxResultado = value;
            }
        }

        private MetroFramework.Controls.MetroTextBox _MetroTextBoxInfo;

        internal virtual MetroFramework.Controls.MetroTextBox MetroTextBoxInfo
        {
            get
            {
                return _MetroTextBoxInfo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_TextChanged = new EventHandler(MetroTextBoxInfo_TextChanged);
                if (_MetroTextBoxInfo != null)
                {
                    _MetroTextBoxInfo.TextChanged -= value_TextChanged;
                }

                _MetroTextBoxInfo = value;
                if (_MetroTextBoxInfo != null)
                {
                    _MetroTextBoxInfo.TextChanged += value_TextChanged;
                }
            }
        }

        private PictureBox _PictureBoxFirma;

        internal virtual PictureBox PictureBoxFirma
        {
            get
            {
                return _PictureBoxFirma;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PictureBoxFirma = value;
            }
        }

        private MetroFramework.Controls.MetroLabel _MetroLabel6;

        internal virtual MetroFramework.Controls.MetroLabel MetroLabel6
        {
            get
            {
                return _MetroLabel6;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroLabel6 = value;
            }
        }

        private MetroFramework.Controls.MetroLabel _MetroLabel5;

        internal virtual MetroFramework.Controls.MetroLabel MetroLabel5
        {
            get
            {
                return _MetroLabel5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroLabel5 = value;
            }
        }

        private MetroFramework.Controls.MetroLabel _MetroLabel7;

        internal virtual MetroFramework.Controls.MetroLabel MetroLabel7
        {
            get
            {
                return _MetroLabel7;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroLabel7 = value;
            }
        }

        private MetroFramework.Controls.MetroLabel _MetroLabel4;

        internal virtual MetroFramework.Controls.MetroLabel MetroLabel4
        {
            get
            {
                return _MetroLabel4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroLabel4 = value;
            }
        }

        private MetroFramework.Controls.MetroLabel _MetroLabelMotivo;

        internal virtual MetroFramework.Controls.MetroLabel MetroLabelMotivo
        {
            get
            {
                return _MetroLabelMotivo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroLabelMotivo = value;
            }
        }

        private MetroFramework.Controls.MetroCheckBox _MetroCheckBoxConfirmacionDatos;

        internal virtual MetroFramework.Controls.MetroCheckBox MetroCheckBoxConfirmacionDatos
        {
            get
            {
                return _MetroCheckBoxConfirmacionDatos;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroCheckBoxConfirmacionDatos = value;
            }
        }

        private MetroFramework.Controls.MetroLabel _MetroLabel1;

        internal virtual MetroFramework.Controls.MetroLabel MetroLabel1
        {
            get
            {
                return _MetroLabel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroLabel1 = value;
            }
        }

        private FlowLayoutPanel _FlowLayoutPanel1;

        internal virtual FlowLayoutPanel FlowLayoutPanel1
        {
            get
            {
                return _FlowLayoutPanel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _FlowLayoutPanel1 = value;
            }
        }

        private MetroFramework.Controls.MetroButton _MetroButtonAtras;

        internal virtual MetroFramework.Controls.MetroButton MetroButtonAtras
        {
            get
            {
                return _MetroButtonAtras;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = new EventHandler(MetroButtonAtras_Click);
                if (_MetroButtonAtras != null)
                {
                    _MetroButtonAtras.Click -= value_Click;
                }

                _MetroButtonAtras = value;
                if (_MetroButtonAtras != null)
                {
                    _MetroButtonAtras.Click += value_Click;
                }
            }
        }

        private MetroFramework.Controls.MetroButton _MetroButtonSalir;

        internal virtual MetroFramework.Controls.MetroButton MetroButtonSalir
        {
            get
            {
                return _MetroButtonSalir;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = new EventHandler(MetroButtonSalir_Click);
                if (_MetroButtonSalir != null)
                {
                    _MetroButtonSalir.Click -= value_Click;
                }

                _MetroButtonSalir = value;
                if (_MetroButtonSalir != null)
                {
                    _MetroButtonSalir.Click += value_Click;
                }
            }
        }

        private MetroFramework.Controls.MetroButton _MetroButtonSiguiente;

        internal virtual MetroFramework.Controls.MetroButton MetroButtonSiguiente
        {
            get
            {
                return _MetroButtonSiguiente;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = new EventHandler(MetroButtonSiguiente_Click);
                if (_MetroButtonSiguiente != null)
                {
                    _MetroButtonSiguiente.Click -= value_Click;
                }

                _MetroButtonSiguiente = value;
                if (_MetroButtonSiguiente != null)
                {
                    _MetroButtonSiguiente.Click += value_Click;
                }
            }
        }

        private TabPage _MetroTabPageCapturarFirma;

        internal virtual TabPage MetroTabPageCapturarFirma
        {
            get
            {
                return _MetroTabPageCapturarFirma;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroTabPageCapturarFirma = value;
            }
        }

        private MetroFramework.Controls.MetroPanel _MetroPanelFirma;

        internal virtual MetroFramework.Controls.MetroPanel MetroPanelFirma
        {
            get
            {
                return _MetroPanelFirma;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroPanelFirma = value;
            }
        }

        private MetroFramework.Controls.MetroCheckBox _MetroCheckBoxConfirmacionFirma;

        internal virtual MetroFramework.Controls.MetroCheckBox MetroCheckBoxConfirmacionFirma
        {
            get
            {
                return _MetroCheckBoxConfirmacionFirma;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroCheckBoxConfirmacionFirma = value;
            }
        }

        private MetroFramework.Controls.MetroButton _MetroButtonRepetirFirma;

        internal virtual MetroFramework.Controls.MetroButton MetroButtonRepetirFirma
        {
            get
            {
                return _MetroButtonRepetirFirma;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = new EventHandler(MetroButtonRepetirFirma_Click);
                if (_MetroButtonRepetirFirma != null)
                {
                    _MetroButtonRepetirFirma.Click -= value_Click;
                }

                _MetroButtonRepetirFirma = value;
                if (_MetroButtonRepetirFirma != null)
                {
                    _MetroButtonRepetirFirma.Click += value_Click;
                }
            }
        }

        private MetroFramework.Controls.MetroComboBox _MetroComboBoxTipoDocumento;

        internal virtual MetroFramework.Controls.MetroComboBox MetroComboBoxTipoDocumento
        {
            get
            {
                return _MetroComboBoxTipoDocumento;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_SelectedIndexChanged = new EventHandler(MetroComboBoxTipoDocumento_SelectedIndexChanged);
                if (_MetroComboBoxTipoDocumento != null)
                {
                    _MetroComboBoxTipoDocumento.SelectedIndexChanged -= value_SelectedIndexChanged;
                }

                _MetroComboBoxTipoDocumento = value;
                if (_MetroComboBoxTipoDocumento != null)
                {
                    _MetroComboBoxTipoDocumento.SelectedIndexChanged += value_SelectedIndexChanged;
                }
            }
        }

        private MetroFramework.Controls.MetroComboBox _MetroComboBoxPais;

        internal virtual MetroFramework.Controls.MetroComboBox MetroComboBoxPais
        {
            get
            {
                return _MetroComboBoxPais;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroComboBoxPais = value;
            }
        }

        private MetroFramework.Controls.MetroPanel _MetroPanel1;

        internal virtual MetroFramework.Controls.MetroPanel MetroPanel1
        {
            get
            {
                return _MetroPanel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MetroPanel1 = value;
            }
        }
    }
}
