/*
 * Turns a type library already loaded into the main window into an HTML Help project and compiles
 * it, while this form shows progress and a running log. Convert drives the whole run: it writes
 * the scripts, images and style sheet through the static helpers, then the project, index and
 * contents files, the welcome and reference pages and one page per library item, and finally runs
 * hhc.exe on the project and copies its output into the log. The static writers take the form as
 * an optional argument and touch its controls only when one is given, and WriteCSS takes its
 * colours from the main window's controls through the hexcol helpers. The Close button is enabled
 * at the end of Convert, and Save Log and View Output only after the compiler has run, so the log
 * and the compiled file name they use are in place before they can be clicked.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace TLB2CHM
{
	/// <summary>
	/// Shows the progress of the conversion and the HTML Help compiler output.
	/// </summary>
	public class Output : System.Windows.Forms.Form
	{
		/// <summary>
		/// Frames the current step's label and bar, which Convert and the static writers reset to 0
		/// at the start of each step.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Frames the overall bar, whose value Convert sets from the ratio of finished topics to
		/// its topic estimate.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button mCancelButton = new Button();
		
		/// <summary>
		/// Source of every input Convert reads: the destination folder in dsttext, the parsed
		/// library in TLB, and the colour controls that WriteCSS turns into style values. Only the
		/// two-argument constructor sets it, so Convert needs a form built with that constructor.
		/// </summary>
		public GlavniProzor mGP;
		/// <summary>
		/// Starts disabled in the designer code; Convert enables it only when it has finished and
		/// the form is visible.
		/// </summary>
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.ProgressBar OverallProgres;
		/// <summary>
		/// Public, unlike the overall bar; Convert passes this form to each item's WriteFile, and
		/// WriteScriptsandGifs and WriteCSS move this bar through the form they are given.
		/// </summary>
		public System.Windows.Forms.ProgressBar CurrentProgres;
		/// <summary>
		/// Names the step in progress; Convert and the writers overwrite it for each step or item
		/// and call Update so it repaints at once, because Convert does not return to the message
		/// loop until it ends.
		/// </summary>
		private System.Windows.Forms.Label CurrentTask;
		/// <summary>
		/// The run's log: Convert appends each step and then every nonblank line the compiler
		/// prints, and SaveLog_Click writes its lines to disk.
		/// </summary>
		private System.Windows.Forms.TextBox KompajlerIzlaz;
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// Enabled only after the compiler has run and exited, so a saved log holds the compiler's
		/// full output.
		/// </summary>
		private System.Windows.Forms.Button SaveLog;
		private System.Windows.Forms.SaveFileDialog SaveLogDialog;
		private bool CONSOLE;
		/// <summary>
		/// Enabled together with Save Log after a compiler run, which is also when compiled gets
		/// its value.
		/// </summary>
		private System.Windows.Forms.Button ViewOutput;
		/// <summary>
		/// Quoted full path of the .chm, set in Convert just before the compiler starts and read
		/// only by ViewOutput_Click.
		/// </summary>
		private string compiled;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Designer constructor: it leaves mGP null, so Convert cannot run on a form built this
		/// way.
		/// </summary>
		public Output()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// CONSOLE is stored before InitializeComponent and mGP after it; the designer code reads
		/// neither, so this order does not affect the controls.
		/// </summary>
		public Output(GlavniProzor GP,bool console)
		{
			CONSOLE = console;
			InitializeComponent();
			mGP=GP;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components held in the designer container are released only on an explicit Dispose;
			// on the finalizer path they may already have been collected.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called in both cases so the form's window handle and child controls are released
			// either way.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OverallProgres = new System.Windows.Forms.ProgressBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.CurrentTask = new System.Windows.Forms.Label();
			this.CurrentProgres = new System.Windows.Forms.ProgressBar();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.CloseButton = new System.Windows.Forms.Button();
			this.KompajlerIzlaz = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.SaveLog = new System.Windows.Forms.Button();
			this.SaveLogDialog = new System.Windows.Forms.SaveFileDialog();
			this.ViewOutput = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// OverallProgres
			// 
			this.OverallProgres.Location = new System.Drawing.Point(8, 16);
			this.OverallProgres.Name = "OverallProgres";
			this.OverallProgres.Size = new System.Drawing.Size(400, 23);
			this.OverallProgres.Step = 1;
			this.OverallProgres.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.CurrentTask);
			this.groupBox1.Controls.Add(this.CurrentProgres);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(416, 80);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Current Task";
			// 
			// CurrentTask
			// 
			this.CurrentTask.Location = new System.Drawing.Point(8, 16);
			this.CurrentTask.Name = "CurrentTask";
			this.CurrentTask.Size = new System.Drawing.Size(400, 24);
			this.CurrentTask.TabIndex = 1;
			this.CurrentTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CurrentProgres
			// 
			this.CurrentProgres.Location = new System.Drawing.Point(8, 48);
			this.CurrentProgres.Name = "CurrentProgres";
			this.CurrentProgres.Size = new System.Drawing.Size(400, 23);
			this.CurrentProgres.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.OverallProgres);
			this.groupBox2.Location = new System.Drawing.Point(8, 96);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(416, 48);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Overall";
			// 
			// CloseButton
			// 
			this.CloseButton.Enabled = false;
			this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CloseButton.Location = new System.Drawing.Point(323, 384);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(100, 24);
			this.CloseButton.TabIndex = 3;
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.button1_Click);
			// 
			// KompajlerIzlaz
			// 
			this.KompajlerIzlaz.BackColor = System.Drawing.Color.White;
			this.KompajlerIzlaz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.KompajlerIzlaz.Location = new System.Drawing.Point(8, 24);
			this.KompajlerIzlaz.MaxLength = 0;
			this.KompajlerIzlaz.Multiline = true;
			this.KompajlerIzlaz.Name = "KompajlerIzlaz";
			this.KompajlerIzlaz.ReadOnly = true;
			this.KompajlerIzlaz.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.KompajlerIzlaz.Size = new System.Drawing.Size(400, 192);
			this.KompajlerIzlaz.TabIndex = 4;
			this.KompajlerIzlaz.Text = "";
			this.KompajlerIzlaz.WordWrap = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.KompajlerIzlaz);
			this.groupBox3.Location = new System.Drawing.Point(8, 152);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(416, 224);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "HTML Help Compiler Output";
			// 
			// SaveLog
			// 
			this.SaveLog.Enabled = false;
			this.SaveLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SaveLog.Location = new System.Drawing.Point(211, 384);
			this.SaveLog.Name = "SaveLog";
			this.SaveLog.Size = new System.Drawing.Size(100, 24);
			this.SaveLog.TabIndex = 6;
			this.SaveLog.Text = "Save &Log";
			this.SaveLog.Click += new System.EventHandler(this.SaveLog_Click);
			// 
			// SaveLogDialog
			// 
			this.SaveLogDialog.Filter = "LOG Files (*.log)|*.log";
			this.SaveLogDialog.Title = "Save HTML Help Compiler LOG";
			// 
			// ViewOutput
			// 
			this.ViewOutput.Enabled = false;
			this.ViewOutput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ViewOutput.Location = new System.Drawing.Point(99, 384);
			this.ViewOutput.Name = "ViewOutput";
			this.ViewOutput.Size = new System.Drawing.Size(100, 23);
			this.ViewOutput.TabIndex = 7;
			this.ViewOutput.Text = "View Output";
			this.ViewOutput.Click += new System.EventHandler(this.ViewOutput_Click);
			// 
			// Output
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(434, 418);
			this.Controls.Add(this.ViewOutput);
			this.Controls.Add(this.SaveLog);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Output";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Converting ...";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Maps a type-library type name to the Visual Basic name used in generated pages, by
		/// looking it up in a fixed table of codes and switching on the code. Up to two trailing
		/// stars are removed first, so pointers and pointers to pointers show as their base type:
		/// 'BSTR*' becomes 'BSTR', code 31, and returns 'String'. A name not in the table is
		/// returned with its stars removed, so 'IDispatch*' gives 'IDispatch'. The argument must be
		/// non-empty, since its last character is read before any other check.
		/// </summary>
		public static string toVB(string type)
		{
			
			// Built anew on every call, with capacity 65 and load factor 0.5. Keys are compared
			// case-sensitively, which is why 'BOOL' and 'bool' both appear, while a spelling such
			// as 'Bool' is not found and comes back unchanged.
			Hashtable typecodes = new Hashtable ( 65,0.5f );
			typecodes.Add("BOOL", 0);
			typecodes.Add("bool", 1);
			typecodes.Add("UBYTE",2);
			typecodes.Add("BYTE", 3);
			typecodes.Add("byte", 4);
			typecodes.Add("ubyte",5);
			typecodes.Add("uchar",6);
			typecodes.Add("sbyte",7);
			typecodes.Add("schar",8);
			typecodes.Add("SBYTE",9);
			typecodes.Add("char", 10);
			typecodes.Add("VARIANT",11);
			typecodes.Add("DWORD",12);
			typecodes.Add("long",13);
			typecodes.Add("ulong",14);
			typecodes.Add("LONG", 15);
			typecodes.Add("ULONG",16);
			typecodes.Add("SLONG",17);
			typecodes.Add("UINT", 18);
			typecodes.Add("INT", 19);
			typecodes.Add("SINT",20);
			typecodes.Add("UWORD",21);
			typecodes.Add("SWORD",22);
			typecodes.Add("WORD",23);
			typecodes.Add("short", 24);
			typecodes.Add("ushort",25);
			typecodes.Add("sshort",26);
			typecodes.Add("void",27);
			typecodes.Add("VOID",28);
			typecodes.Add("float",29);
			typecodes.Add("double",30);
			typecodes.Add("BSTR",31);
			
			// Each test strips one star; a third one stays and the name then misses the table, so
			// 'char***' comes back as 'char*'.
			if(type[type.Length-1] == '*')
				type = type.Remove(type.Length-1, 1);
			if(type[type.Length-1] == '*')
				type = type.Remove(type.Length-1, 1);

			// Hashtable returns null for an absent key instead of throwing, and that null is the
			// not-found signal here.
			object index = typecodes[type];
			if(index == null)
				return type;

			// Codes are grouped so several spellings share one result: 'DWORD' (12), 'long' (13)
			// and 'INT' (19) all give 'Long', the 16-bit names at 21 to 26 give 'Integer', and the
			// signed byte names with 'char' at 7 to 10 give 'Char'.
			switch((int)index)
			{
				case 0:		// == bool
				case 1:		// == bool
					return "Boolean";
				case 2:		// == uint8
				case 3:		// == uint8
				case 4:		// == uint8
				case 5:		// == uint8
				case 6:		// == uint8
					return "Byte";
				case 7:		// == int8
				case 8:		// == int8
				case 9:		// == int8
				case 10:	// == int8
					return "Char";
				case 11:	// == VARIANT
					return "Variant";
				case 12:	// == uint32
				case 13:	// == uint32
				case 14:	// == uint32
				case 15:	// == uint32
				case 16:	// == uint32
				case 17:	// == uint32
				case 18:	// == uint32
				case 19:	// == uint32
				case 20:	// == uint32
					return "Long";
				case 21:	// == uint16
				case 22:	// == uint16
				case 23:	// == uint16
				case 24:	// == uint16
				case 25:	// == uint16
				case 26:	// == uint16
					return "Integer";
				case 27:	// == void
				case 28:	// == void
					return "Any";
				case 29:	// == float
					return "Single";
				case 30:	// == double
					return "Double";
				case 31:	// == BSTR
					return "String";
				// Each of the 32 codes added above has its own case, so this branch is reached
				// only if a code is added to the table without a matching case.
				default:
					return type;
			}
		}

		/// <summary>
		/// Returns the uppercase hexadecimal digit for 0 to 15; any other value, negative or above
		/// 15, also gives 'F'.
		/// </summary>
		private String dectohex(int i)
		{
				switch(i)
				{
				case 0: return "0";
				case 1: return "1";
				case 2: return "2";
				case 3: return "3";
				case 4: return "4";
				case 5: return "5";
				case 6: return "6";
				case 7: return "7";
				case 8: return "8";
				case 9: return "9";
				case 10: return "A";
				case 11: return "B";
				case 12: return "C";
				case 13: return "D";
				case 14: return "E";
				case 15: return "F";
				default: return "F";
				}
		}

		/// <summary>
		/// Formats a colour as an HTML '#RRGGBB' string. Masking with 0x00FFFFFF drops the alpha
		/// byte, and the 'X' format writes uppercase hex without leading zeros, so the loop pads on
		/// the left: Color.Blue gives 0x0000FF, then 'FF', then '0000FF' and '#0000FF'.
		/// </summary>
		public static String hexcol(Color c)
		{
			String retval = (c.ToArgb()&0x00FFFFFF).ToString("X");
			// After the mask the value has at most six hex digits, so this loop always ends.
			while(retval.Length != 6)
				retval = "0" + retval;
			retval = "#" + retval;
			return retval;
		}

		/// <summary>
		/// Lightens a colour by raising each hex digit of hexcol's result by up to two steps,
		/// stopping at 'F'. Digits change one at a time, so red, green and blue are shifted nibble
		/// by nibble rather than as whole numbers. For '#3A7FE0': 3 becomes 5, A becomes C, 7
		/// becomes 9, F stays, E becomes F and 0 becomes 2, giving '#5C9FF2'. The comparisons with
		/// 'A' and 'F' rely on hexcol writing uppercase letters.
		/// </summary>
		public static String hexcolB(Color c)
		{
			String strcol = hexcol(c);
			String retval = "";
			for(int n=0;n<strcol.Length;n++)
			{
				char i = strcol[n];
				// '#' is copied unchanged, and an 'F' is already at the top of the range.
				if(i!='#' && i!='F')
				{
					// The character codes between '9' and 'A' are not hex digits, so '9' jumps
					// straight to 'A' instead of being incremented.
					if(i=='9')
						i = 'A';
					else
						i++;
					// The second step is taken only if the first did not reach 'F', so 'E' ends at
					// 'F' and never passes it.
					if(i!='F')
					{
						if(i=='9')
							i = 'A';
						else
							i++;
					}
				}
				retval += i;
			}
			return retval;
		}

		/// <summary>
		/// Darkens a colour by lowering each hex digit of hexcol's result by up to two steps,
		/// stopping at '0'. For '#3A7FE0': 3 becomes 1, A becomes 8, 7 becomes 5, F becomes D, E
		/// becomes C and 0 stays, giving '#185DC0'. A '1' ends at '0' after its first step.
		/// </summary>
		public static String hexcolD(Color c)
		{
			String strcol = hexcol(c);
			String retval = "";
			for(int n=0;n<strcol.Length;n++)
			{
				char i = strcol[n];
				// '0' is already the lowest digit and '#' is not a digit, so both are copied as
				// they are.
				if(i!='#' && i!='0')
				{
					// 'A' goes down to '9' directly, skipping the punctuation codes that lie
					// between them.
					if(i=='A')
						i = '9';
					else
						i--;
					if(i!='0')
					{
						if(i=='A')
							i = '9';
						else
							i--;
					}
				}
				retval += i;
			}
			return retval;
		}

		/// <summary>
		/// Darkens more strongly than hexcolD: each digit drops by one step and then by up to six
		/// more, seven at most, stopping at '0'. For '#3A7FE0': 3 becomes 0, A becomes 3, 7 becomes
		/// 0, F becomes 8, E becomes 7 and 0 stays, giving '#030870'. Every digit from 0 to 7 ends
		/// at '0'.
		/// </summary>
		public static String hexcolD4(Color c)
		{
			String strcol = hexcol(c);
			String retval = "";
			for(int n=0;n<strcol.Length;n++)
			{
				char i = strcol[n];
				if(i!='#' && i!='0')
				{
					if(i=='A')
						i = '9';
					else
						i--;
					// Each pass checks for '0' first, so a digit that reaches '0' early stays
					// there for the remaining passes.
					for(int k=0;k<6;k++)
						if(i!='0')
						{
							if(i=='A')
								i = '9';
							else
								i--;
						}
				}
				retval += i;
			}
			return retval;
		}

		/// <summary>
		/// Copies the two script files from the Scripts folder and the sixteen images from the
		/// Images folder under the working directory into PATH and PATH\gfx, where the pages and
		/// the project file expect them. o may be null, for a run without this form, and each use
		/// of it is guarded.
		/// </summary>
		public static void WriteScriptsandGifs(String PATH,GlavniProzor PGP,Output o)
		{
			// Both source folders sit under GlavniProzor.WorkingDirectory; a missing source file
			// throws from File.OpenText or File.OpenRead and the exception goes to the caller.
			String scriptpath = GlavniProzor.WorkingDirectory + "\\Scripts\\";
			String gifpath = GlavniProzor.WorkingDirectory + "\\Images\\";
			if(o!=null)
				o.CurrentProgres.Value = 0;
			// The overall bar gets fixed values here, 3 and then 5; Convert replaces them with its
			// own ratio as soon as this method returns.
			if(o!=null)
				o.OverallProgres.Value = 3;
			if(o!=null)
				o.CurrentTask.Text = "Copying script files : link.js";
			if(o!=null)
				o.Update();
			// Copied line by line rather than as bytes, so each line is written with the writer's
			// line ending and the copy ends with a newline even if the source did not.
			// File.CreateText replaces any existing copy.
			StreamReader sr = File.OpenText(scriptpath + "link.js");
			StreamWriter writer = File.CreateText(PATH + "\\link.js");
			String buffer;
			if(o!=null)
				o.KompajlerIzlaz.AppendText("Writing: link.js" + "\r\n");
			while((buffer = sr.ReadLine())!= null)
			{
				writer.WriteLine(buffer);
			}
			writer.Flush();writer.Close();
			sr.Close();
			if(o!=null)
				o.CurrentProgres.Value = 70;
			if(o!=null)
				o.OverallProgres.Value = 5;
			if(o!=null)
				o.CurrentTask.Text = "Copying script files : start.js";
			if(o!=null)
				o.Update();
			sr = File.OpenText(scriptpath + "start.js");
			writer = File.CreateText(PATH + "\\start.js");
			if(o!=null)
				o.KompajlerIzlaz.AppendText("Writing: start.js" + "\r\n");
			while((buffer = sr.ReadLine())!= null)
			{
				writer.WriteLine(buffer);
			}
			writer.Flush();writer.Close();
			sr.Close();
			// The current bar stays at 70 after the second script, as after the first, until the
			// image loop restarts it from 0.
			if(o!=null)
				o.CurrentProgres.Value = 70;
			if(o!=null)
				o.Update();
			// These sixteen names must match the html\gfx entries in the [FILES] section that
			// Convert writes to the project file; a name added here and not there is copied but
			// not listed in the project.
			String[] gifs = {		"download.gif",
									"email.gif",
									"filter.gif",
									"filter1a.gif",
									"filter1b.gif",
									"filter1c.gif",
									"requirements.gif",
									"requirements1a.gif",
									"requirements1b.gif",
									"requirements1c.gif",
									"seealso.gif",
									"seealso1a.gif",
									"seealso1b.gif",
									"seealso1c.gif",
									"tiny.gif",
									"logo.gif" };
			// CreateDirectory does nothing if gfx already exists, so a second run into the same
			// folder overwrites the images in place.
			Directory.CreateDirectory(PATH + "\\gfx");
			for(int i=0;i<gifs.Length;i++)
			{
				if(o!=null)
					o.KompajlerIzlaz.AppendText("Writing: " + gifs[i] + "\r\n");
				if(o!=null)
					o.CurrentProgres.Value = (int)(100.0f * ((float)i / gifs.Length));
				if(o!=null)
					o.CurrentTask.Text = "Writing images : " + gifs[i];
				if(o!=null)
					o.Update();
				// Images are copied as raw bytes in chunks of up to 100 bytes; Read returns 0 only
				// at end of file, and each chunk writes just the count read, so the last, shorter
				// chunk is copied exactly.
				FileStream read = File.OpenRead(gifpath + gifs[i]);
				FileStream write= File.Create(PATH + "\\gfx\\" + gifs[i]);
				byte[] buf = new byte[110];
				int    temp;
				while((temp = read.Read(buf,0,100))!=0)
					write.Write(buf,0,temp);
				write.Flush();write.Close();
				read.Close();
			}
		}

		/// <summary>
		/// Writes the whole style sheet to PATH, a full file name here rather than a folder, from
		/// fixed rules plus colours taken from the main window's controls. Base colours go through
		/// hexcol, while hover, highlight and shadow shades come from the same control through
		/// hexcolB, hexcolD and hexcolD4, so one colour choice in the main window yields a matching
		/// family of shades. PGP must not be null; o may be.
		/// </summary>
		public static void WriteCSS(String PATH,GlavniProzor PGP,Output o)
		{
			// File.CreateText replaces an existing sheet, so the file reflects only the current
			// colour choices.
			StreamWriter writeCSS = File.CreateText(PATH);
			if(o!=null)
				o.KompajlerIzlaz.AppendText("Writing: Class Style Sheet (css) - tlbstyle.css\r\n");
			if(o!=null)
				o.CurrentTask.Text = "Writing Class Style Sheet (CSS) File";
			if(o!=null)
				o.CurrentProgres.Value = 0;
			if(o!=null)
				o.CurrentProgres.Update();
			// After this reset WriteCSS moves the current bar no further; the next step in Convert
			// resets it again.
			if(o!=null)
				o.CurrentProgres.Maximum = 100;
			
			writeCSS.WriteLine("body ");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 0px 0px 0px 0px;");
			writeCSS.WriteLine("	padding: 0px 0px 0px 0px;");
			// The page background comes from PGP.pozadina's back colour and the body text from
			// PGP.label_0's fore colour.
			writeCSS.WriteLine("	background: " + hexcol(PGP.pozadina.BackColor) + ";");
			writeCSS.WriteLine("	color: " + hexcol(PGP.label_0.ForeColor) + ";");
			writeCSS.WriteLine("	font-family: Verdana, Arial, Helvetica, sans-serif;");
			writeCSS.WriteLine("	font-size: 70%;");
			writeCSS.WriteLine("	width: 100%;");
			// Scrollbar colours are written only when SCROLLBARCOLORING is ticked; all seven come
			// from one back colour: the face as is, highlight and shadow darker through hexcolD,
			// 3D light and track lighter through hexcolB, and arrow and dark shadow darkest
			// through hexcolD4.
			if(PGP.SCROLLBARCOLORING.Checked)
			{
				writeCSS.WriteLine("	SCROLLBAR-FACE-COLOR: " + hexcol(PGP.scroll_panel.BackColor) + ";");
				writeCSS.WriteLine("	SCROLLBAR-HIGHLIGHT-COLOR: " + hexcolD(PGP.scroll_panel.BackColor) + ";");
				writeCSS.WriteLine("	SCROLLBAR-SHADOW-COLOR: " + hexcolD(PGP.scroll_panel.BackColor) + ";");
				writeCSS.WriteLine("	SCROLLBAR-3DLIGHT-COLOR: " + hexcolB(PGP.scroll_panel.BackColor) +";");
				writeCSS.WriteLine("	SCROLLBAR-ARROW-COLOR: " + hexcolD4(PGP.scroll_panel.BackColor) +";");
				writeCSS.WriteLine("	SCROLLBAR-TRACK-COLOR: " + hexcolB(PGP.scroll_panel.BackColor) +";");
				writeCSS.WriteLine("	SCROLLBAR-DARKSHADOW-COLOR: " + hexcolD4(PGP.scroll_panel.BackColor) +";");
			}
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#scrollyes /* Allows topic to scroll with correct margins. Cannot be used with running head banner */");
			writeCSS.WriteLine("	{     /* Must immediately follow <body>. */");
			writeCSS.WriteLine("	padding: 2px 15px 2px 22px;");
			writeCSS.WriteLine("	width: 100%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#nsbanner /* Creates Nonscrolling banner region */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	position: relative;");
			writeCSS.WriteLine("	left: 0px;");
			writeCSS.WriteLine("	padding: 0px 0px 0px 0px;");
			writeCSS.WriteLine("	border-bottom: 1px solid #999999;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#nstext /* Creates the scrolling text area for Nonscrolling region topic */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	padding: 5px 10px 0px 22px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#scrbanner /* Creates the running head bar in a full-scroll topic */");
			writeCSS.WriteLine("	{     /* Allows topic to scroll. */");
			writeCSS.WriteLine("	margin: 0px 0px 0px 0px;");
			writeCSS.WriteLine("	padding: 0px 0px 0px 0px;");
			writeCSS.WriteLine("	border-bottom: 1px solid #999999;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#scrtext /* Creates the text area in a full-scroll topic */");
			writeCSS.WriteLine("	{   /* Allows topic to scroll. */");
			writeCSS.WriteLine("	width: 100%; /* Forces tables to have correct right margin */");
			writeCSS.WriteLine("	padding: 0px 10px 0px 22px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#bannerrow1 /* provides full-width color to top row in running head (requires script) */");
			writeCSS.WriteLine("	{");
			// The running-head row takes its text colour from PGP.theTopic and its background from
			// PGP.farba_title; the same pair is written again for div#titlerow and for the
			// running-head tables further down, which keeps the whole banner in one colour.
			writeCSS.WriteLine("	color: " + hexcol(PGP.theTopic.ForeColor) + ";");
			writeCSS.WriteLine("	background-color: " + hexcol(PGP.farba_title.BackColor) + ";");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#titlerow");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	width: 100%;");
			writeCSS.WriteLine("	padding: 0px 10px 0px 22px;");
			writeCSS.WriteLine("	background-color: " + hexcol(PGP.farba_title.BackColor) + ";");
			writeCSS.WriteLine("	color: " + hexcol(PGP.theTopic.ForeColor) + ";");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("                    HEADING STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("h1, h2, h3, h4");
			writeCSS.WriteLine("{");
			writeCSS.WriteLine("	font-family: Verdana, Arial, Helvetica, sans-serif;");
			writeCSS.WriteLine("	margin-bottom: .4em;");
			writeCSS.WriteLine("	margin-top: 1em;");
			writeCSS.WriteLine("	font-weight: bold;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("h1");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	font-size: 120%;");
			writeCSS.WriteLine("	margin-top: 0em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#scrollyes h1 /* Changes font size for full-scrolling topic */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	font-size: 150%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("h2");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	font-size: 130%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("h3");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	font-size: 115%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("h4");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	font-size: 100%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine(".dtH1, .dtH2, .dtH3, .dtH4");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-left: -18px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#titlerow h1");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-bottom: .2em");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("                     TEXT STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("p");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: .5em 0em .5em 0em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("blockquote.dtBlock");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: .5em 1.5em .5em 1.5em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#dtHoverText");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	color: #000066;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine(".normal");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: .5em 0em .5em 0em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine(".fineprint");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	font-size: 90%; /* i.e., 90% of 70% */");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine(".indent");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: .5em 1.5em .5em 1.5em;");
			writeCSS.WriteLine("   }");
			writeCSS.WriteLine(".topicstatus /* Topic Status Boilerplate class */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	display: block;");
			writeCSS.WriteLine("	color: red;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("                     LABEL STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("p.label");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-top: 1em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("p.labelproc");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-top: 1em;");
			writeCSS.WriteLine("	color: #000066;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("                    GRAPHIC STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("img");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	border: none;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("                     LIST STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("ol, ul");
			writeCSS.WriteLine("   {");
			writeCSS.WriteLine("	margin: .5em 0em 0em 2em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("li");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-bottom: .5em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("ul p, ol p, dl p");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-left: 0em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("ul p.label, ol p.label");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-top: .5em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("dl");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-top: 0em;");
			writeCSS.WriteLine("	padding-left: 1px; /* Prevents italic-letter descenders from being cut off */");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("dd");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-bottom: 0em;");
			writeCSS.WriteLine("	margin-left: 1.5em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("dt");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-top: .5em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("           CODE, SYNTAX, and REFTIP STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("pre");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-top: .5em;");
			writeCSS.WriteLine("	margin-bottom: .5em;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("pre, code, .code");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	font: 100% Monospace, Courier New, Courier; /* This is 100% of 70% */");
			// Code and preformatted text use PGP.example_source's fore colour, while pre.syntax
			// below takes its background from PGP.panel_syntax and its text colour from
			// PGP.syntax.
			writeCSS.WriteLine("	color: "+ hexcol(PGP.example_source.ForeColor) +";");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("pre b, code b");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	letter-spacing: .1em; /* opens kerning on bold in Syntax/Code */");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("pre.syntax");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	background: "+ hexcol(PGP.panel_syntax.BackColor) +";");
			writeCSS.WriteLine("	padding: 4px 8px;");
			writeCSS.WriteLine("	cursor: text;");
			writeCSS.WriteLine("	margin-top: 1em;");
			writeCSS.WriteLine("	margin-bottom: 1em;");
			writeCSS.WriteLine("	color: " + hexcol(PGP.syntax.ForeColor) + ";");
			writeCSS.WriteLine("	border-width: 1px;");
			writeCSS.WriteLine("	border-style: solid;");
			writeCSS.WriteLine("	border-color: #999999;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("                      LINK STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("a:link");
			writeCSS.WriteLine("	{");
			// Links and visited links share PGP.BODYLINK's colour, so visited links look the same;
			// only hover differs, two digit steps lighter through hexcolB.
			writeCSS.WriteLine("	color: "+ hexcol(PGP.BODYLINK.ForeColor) + ";");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("a:visited");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	color: "+ hexcol(PGP.BODYLINK.ForeColor) + ";");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("a:hover");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	color: "+ hexcolB(PGP.BODYLINK.ForeColor) + ";");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* ---------------------------");
			writeCSS.WriteLine("MSHelp\\:link - Help HxLinks");
			writeCSS.WriteLine("--------------------------- */");
			writeCSS.WriteLine("MSHelp\\:link");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	text-decoration: underline;");
			writeCSS.WriteLine("	color: " + hexcol(PGP.memberlink.ForeColor) + ";");
			// The hover colour here is memberlink's back colour lightened through hexcolB, the
			// same shade used for the table headings below.
			writeCSS.WriteLine("	hoverColor: " + hexcolB(PGP.memberlink.BackColor) + ";");
			writeCSS.WriteLine("	filterString: ;");
			writeCSS.WriteLine("	}	");
			writeCSS.WriteLine("A.HxLinkTable /* MSHelp\\:link - Table disambiguation elements */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* ---------------------------");
			writeCSS.WriteLine("MSHelp\\:ktable - Help links");
			writeCSS.WriteLine("--------------------------- */");
			writeCSS.WriteLine("MSHelp\\:ktable");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	disambiguator: span;");
			writeCSS.WriteLine("	separator: &nbsp|&#32;");
			writeCSS.WriteLine("	prefix: |&#32;");
			writeCSS.WriteLine("	postfix: &nbsp;");
			writeCSS.WriteLine("   filterString: ;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.HxLinkTable");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	width: auto; /* Works around IE5.x bug: Forces tables to have correct right margins and top spacing */");
			writeCSS.WriteLine("	margin-top: -.4em;");
			writeCSS.WriteLine("	visibility: visible;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("ol div.HxLinkTable, ul div.HxLinkTable");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-top: 0em; /* Forces tables to have correct right margins and top spacing */");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.HxLinkTable /* Keep in sync with general table settings below */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	width: auto;");
			writeCSS.WriteLine("	margin-top: 1.5em;");
			writeCSS.WriteLine("	margin-bottom: .3em;");
			writeCSS.WriteLine("	margin-left: -1em;");
			writeCSS.WriteLine("	border-width: 1px 1px 0px 0px;");
			writeCSS.WriteLine("	border-style: solid;");
			writeCSS.WriteLine("	border-color: #999999;");
			writeCSS.WriteLine("	background-color: #999999;");
			writeCSS.WriteLine("	behavior:url(hxlinktable.htc); /* Attach the behavior to link elements. */");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.HxLinkTable th, table.HxLinkTable td /* Keep in sync with general table settings below */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	border-style: solid; /* Creates the cell border and color */");
			writeCSS.WriteLine("	border-width: 0px 0px 1px 1px;");
			writeCSS.WriteLine("	border-style: solid;");
			writeCSS.WriteLine("	border-color: #999999;");
			writeCSS.WriteLine("	padding: 4px 6px;");
			writeCSS.WriteLine("	text-align: left;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.HxLinkTable th /* Keep in sync with general table settings below */");
			writeCSS.WriteLine("	{");
			// Table headings here and in table.dtTABLE use the lightened memberlink back colour,
			// while body cells keep a fixed white.
			writeCSS.WriteLine("	background: "+ hexcolB(PGP.memberlink.BackColor) +";");
			writeCSS.WriteLine("	vertical-align: bottom;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.HxLinkTable td /* Keep in sync with general table settings below */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	background: #ffffff;");
			writeCSS.WriteLine("	vertical-align: top;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("                    TABLE STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("div.tablediv");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	width: 100%; /* Works around IE5.x bug: Forces tables to have correct right margins and top spacing */");
			writeCSS.WriteLine("	margin-top: -.4em;");
			writeCSS.WriteLine("	font-size:100%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("ol div.tablediv, ul div.tablediv, ol div.HxLinkTable, ul div.HxLinkTable");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-top: 0em; /* Forces tables to have correct right margins and top spacing */");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.dtTABLE");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	width: 100%; /* Forces tables to have correct right margin */");
			writeCSS.WriteLine("	margin-top: .6em;");
			writeCSS.WriteLine("   margin-bottom: .3em;");
			writeCSS.WriteLine("	border-width: 1px 1px 0px 0px;");
			writeCSS.WriteLine("	border-style: solid;");
			writeCSS.WriteLine("	border-color: #999999;");
			writeCSS.WriteLine("	background-color: #999999;");
			writeCSS.WriteLine("	font-size: 100%; /* Text in Table is same size as text outside table */");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.dtTABLE th, table.dtTABLE td");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	border-style: solid; /* Creates the cell border and color */");
			writeCSS.WriteLine("	border-width: 0px 0px 1px 1px;");
			writeCSS.WriteLine("	border-style: solid;");
			writeCSS.WriteLine("	border-color: #999999;");
			writeCSS.WriteLine("	padding: 4px 6px;");
			writeCSS.WriteLine("	text-align: left;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.dtTABLE th	");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	background: "+ hexcolB(PGP.memberlink.BackColor) +";");
			writeCSS.WriteLine("	vertical-align: bottom;");
			writeCSS.WriteLine("	font-size: 70%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.dtTABLE td	");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	background: #ffffff;");
			writeCSS.WriteLine("	vertical-align: top;");
			writeCSS.WriteLine("	font-size: 70%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.SampMgr");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 0px 0px 0px -22px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.SampMgr td");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	padding-left: 22px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("ISSUE REPORTING AND MISC LINKS TOPIC FOOTER");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("div.footer");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	font-style: italic;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.footer hr");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	color: #999999;");
			writeCSS.WriteLine("	height: 1px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("             STYLES FOR RUNNING HEADS");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("table.bannerparthead, table.bannertitle /* General values for the Running Head tables */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	position: relative;");
			writeCSS.WriteLine("	left: 0px;");
			writeCSS.WriteLine("	top: 0px;");
			writeCSS.WriteLine("	padding: 0px 0px 0px 0px;");
			writeCSS.WriteLine("	margin: 0px 0px 0px 0px;");
			writeCSS.WriteLine("	width: 100%;");
			writeCSS.WriteLine("	height: 21px;");
			writeCSS.WriteLine("	border-collapse: collapse;");
			writeCSS.WriteLine("	border-style: solid;");
			writeCSS.WriteLine("	border-width: 0px;");
			writeCSS.WriteLine("	background-color: " + hexcol(PGP.farba_title.BackColor) + ";");
			writeCSS.WriteLine("	color: " + hexcol(PGP.theTopic.ForeColor) + ";");
			writeCSS.WriteLine("	font-size: 100%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.bannerparthead td /* General Values for cells in the top row of running head */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 0px 0px 0px 0px;");
			writeCSS.WriteLine("	padding: 2px 0px 0px 4px;");
			writeCSS.WriteLine("	vertical-align: middle;");
			writeCSS.WriteLine("	/*border-width: 0px 0px 1px 0px; */");
			writeCSS.WriteLine("	border-width: 0px");
			writeCSS.WriteLine("	border-style: solid;");
			writeCSS.WriteLine("	border-color: #999999;");
			writeCSS.WriteLine("	background: transparent;");
			writeCSS.WriteLine("	font-style: italic;");
			writeCSS.WriteLine("	font-weight: normal;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.bannerparthead td.product /* Values for top right cell in running head */");
			writeCSS.WriteLine("	{                       /* Allows for a second text block in the running head */");
			writeCSS.WriteLine("	text-align: right;");
			writeCSS.WriteLine("	padding: 2px 5px 0px 5px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("table.bannertitle td /* General Values for cells in the bottom row of running head */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 0px 0px 0px 0px;");
			writeCSS.WriteLine("	padding: 0px 0px 0px 3px;");
			writeCSS.WriteLine("	vertical-align: middle;");
			writeCSS.WriteLine("	border-width: 0px 0px 1px 0px;");
			writeCSS.WriteLine("	border-style: solid;");
			writeCSS.WriteLine("	border-color: #999999;");
			writeCSS.WriteLine("	background: transparent;");
			writeCSS.WriteLine("	font-weight: bold;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("td.button1 /* Values for button cells */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	width: 14px;");
			writeCSS.WriteLine("	cursor: hand;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* =================================================");
			writeCSS.WriteLine("          STYLES REQUIRED BY THE SCRIPT */");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("RUNNING HEAD BAR POPUP STYLES: See Also, Requirements, MultiLang Filtering");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("div.sapop, div.langMenu /* See Also & Requirements popups */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("   position: absolute;");
			writeCSS.WriteLine("	left: 0px;");
			writeCSS.WriteLine("	z-index: 1;");
			writeCSS.WriteLine("	width: 50%;");
			writeCSS.WriteLine("	padding: 0px 8px 5px 26px;");
			writeCSS.WriteLine("	visibility: hidden;");
			writeCSS.WriteLine("	border: 1px solid #999999; /* Same as all other border colors */");
			// Popups take their text colour from PGP.POPUPTEXT and their background from
			// PGP.POPUP; div.filtered and div.reftip below reuse the same background, so all popup
			// areas match.
			writeCSS.WriteLine("	color: " + hexcol(PGP.POPUPTEXT.ForeColor) + ";");
			writeCSS.WriteLine("	background: " + hexcol(PGP.POPUP.BackColor) + ";");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.langMenu /* MultiLang Filter popup */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	padding: 10px 10px 10px 10px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.langMenu ul");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	list-style-type: none;");
			writeCSS.WriteLine("	padding-left: 5px;");
			writeCSS.WriteLine("	margin-left: 0px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine(".lang, .ilang /* controls the multilang tag styles */");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	color: " + hexcol(PGP.POPUPTEXT.ForeColor) + ";");
			writeCSS.WriteLine("	font-family: Verdana, Arial, Helvetica, sans-serif;");
			writeCSS.WriteLine("	font-size: 80%;");
			writeCSS.WriteLine("	font-weight: normal;");
			writeCSS.WriteLine("	font-style: normal;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("h1 .lang, h1 .ilang");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	font-size: 65%;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.filtered");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-top: .6em;");
			writeCSS.WriteLine("	margin-bottom: .6em;");
			writeCSS.WriteLine("	margin-left: -7px;");
			writeCSS.WriteLine("	padding: 0px 0px 0px 6px;");
			writeCSS.WriteLine("	border-left: 1px solid #999999;");
			writeCSS.WriteLine("	background:  " + hexcol(PGP.POPUP.BackColor) + ";");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.filtered h1, div.filtered h2, div.filtered h3, div.filtered h4");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin-left: -22px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.filtered span.lang");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	position: relative;");
			writeCSS.WriteLine("	left: 0px;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("              PARAMETER POPUP STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("div.reftip /* Defines the RefTip popup in Syntax */");
			writeCSS.WriteLine("{");
			writeCSS.WriteLine("position: absolute;");
			writeCSS.WriteLine("z-index: 1;");
			writeCSS.WriteLine("visibility: hidden;");
			writeCSS.WriteLine("	border: 1px solid #999999;");
			writeCSS.WriteLine("	background: " + hexcol(PGP.POPUP.BackColor) + ";");
			writeCSS.WriteLine("	color: " + hexcol(PGP.POPUPTEXT.ForeColor) + ";");
			writeCSS.WriteLine("/*	padding: 0px 0px 0px 0px; */	");
			writeCSS.WriteLine("}");
			writeCSS.WriteLine("div.reftip dl /* Sets margin around the text within the popup */");
			writeCSS.WriteLine("{");
			writeCSS.WriteLine("margin: 3px 8px 8px 8px;");
			writeCSS.WriteLine("}");
			writeCSS.WriteLine("a.synParam /* parameter popup links */");
			writeCSS.WriteLine("{");
			writeCSS.WriteLine("color: " + hexcol(PGP.memberlink.ForeColor) + ";");
			writeCSS.WriteLine("text-decoration: underline;");
			writeCSS.WriteLine("}");
			writeCSS.WriteLine("a.synParam:visited /* ensures parameter popup links are always the unvisited color */");
			writeCSS.WriteLine("{");
			writeCSS.WriteLine("color: " + hexcol(PGP.memberlink.ForeColor) + ";");
			writeCSS.WriteLine("text-decoration: underline;");
			writeCSS.WriteLine("}");
			writeCSS.WriteLine("a.synParam:hover /* parameter popup links */");
			writeCSS.WriteLine("{");
			writeCSS.WriteLine("color: " + hexcolB(PGP.memberlink.ForeColor) + ";");
			writeCSS.WriteLine("text-decoration: underline;");
			writeCSS.WriteLine("	font-style: italic;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("              EXPAND-COLLAPSE STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("div.expandBody1, div.expandBody2, div.expandBody3, div.expandBody4, div.expandBody5");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: .5em 0em 0em 1.4em;");
			writeCSS.WriteLine("	display:none;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("a#ExPand, a#ExPandAll");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	color: #3366ff;");
			writeCSS.WriteLine("	font-weight: bold;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("/* --------------------------------------------------");
			writeCSS.WriteLine("              GLOSSARY POPUP STYLES");
			writeCSS.WriteLine("-------------------------------------------------- */");
			writeCSS.WriteLine("");
			writeCSS.WriteLine("a.glosslink:link");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	color: #000000;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("a.glosslink:visited");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	color: #000000;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("a.glosslink:hover");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	color: #000000;");
			writeCSS.WriteLine("	font-style: italic;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#popUpWindow h5");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 5px 5px 5px 5px;");
			writeCSS.WriteLine("	color: #000000;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#popUpWindow p");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 5px 5px 5px 5px;");
			writeCSS.WriteLine("	color: #000000;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("p.GLOSSARY_TEXT");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div#popUpWindow a");
			writeCSS.WriteLine("{");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.itfBorder");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 18pt,0,0,-18pt;");
			writeCSS.WriteLine("	padding: 0;");
			writeCSS.WriteLine("	width: 280pt;");
			writeCSS.WriteLine("	height: 6px;");
			writeCSS.WriteLine("	border: none;");
			// The gradient bar under div.itfBorder is the only rule coloured from PGP.linija.
			writeCSS.WriteLine("	background: " + hexcol(PGP.linija.BackColor) + ";");
			writeCSS.WriteLine("	filter: alpha(style=1,startX=0,startY=0,finishX=100,finishY=0,opacity=100,finishOpacity=0);");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.itf");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 0,0,0,-17pt;");
			writeCSS.WriteLine("	padding: 2pt,4pt;");
			writeCSS.WriteLine("	width:280pt;");
			writeCSS.WriteLine("	border: none;");
			writeCSS.WriteLine("	background: none;");
			writeCSS.WriteLine("	font-family: arial, verdana, sans-serif;");
			writeCSS.WriteLine("	font-size: 10pt;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("div.itf table");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 3pt,0,0,0;");
			writeCSS.WriteLine("	padding: 0;");
			writeCSS.WriteLine("	width: 280pt;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("td.itficon");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 0;");
			writeCSS.WriteLine("	padding: 0;");
			writeCSS.WriteLine("	}");
			writeCSS.WriteLine("td.itf");
			writeCSS.WriteLine("	{");
			writeCSS.WriteLine("	margin: 0;");
			writeCSS.WriteLine("	padding: 2px,0,0,5px;");
			writeCSS.WriteLine("	font-family: arial, verdana, sans-serif;");
			writeCSS.WriteLine("	font-size: 8pt;");
			writeCSS.WriteLine("	}");
			// The sheet is complete only once this line runs; an exception on the way leaves a
			// partial file behind.
			writeCSS.Flush();writeCSS.Close();
		}

		/// <summary>
		/// Writes a page telling the reader the file was made with an unregistered copy, at the
		/// path where a topic page would go. level is the page's folder depth below the html folder
		/// and becomes one '../' each, so the shared scripts resolve: 2 gives '../../start.js' for
		/// html\interfaces\Name\index.htm, and 1 gives '../start.js' for html\aliases\Name.htm. A
		/// level of 0 or less gives no prefix.
		/// </summary>
		public static void WritePleaseRegister(String PATH,int level,TLBInfo TLB)
		{
			String p="";
			while(level-- > 0)p+="../";
			// CreateText overwrites, so this page replaces whatever is already at PATH.
			StreamWriter registerfile = File.CreateText(PATH);
			registerfile.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//W3C//DTD HTML 3.2 Final//EN" + '"' + ">");
			registerfile.WriteLine("<HTML DIR=" + '"' + "LTR" + '"' + "><HEAD>");
			registerfile.WriteLine("<META HTTP-EQUIV=" + '"' + "Content-Type" + '"' + " Content=" + '"' + "text/html; charset=Windows-1252" + '"' + ">");
			registerfile.WriteLine("<TITLE>Register</TITLE>");
			registerfile.WriteLine("<SCRIPT SRC=" + '"' + p + "start.js" + '"' + "></SCRIPT>");
			registerfile.WriteLine("<SCRIPT SRC=" + '"' + p + "link.js" + '"' + "></SCRIPT>");
			registerfile.WriteLine("    <META NAME=" + '"' + "MS-HKWD" + '"' + " CONTENT=\" PLEASE REGISTER !\">");
			registerfile.WriteLine("<!-- sn.rtf --></HEAD>");
			registerfile.WriteLine("<body topmargin=0 id=" + '"' + "bodyID" + '"' + " class = " + '"' + "dtBODY" + '"' + ">");
			registerfile.WriteLine("");
			registerfile.WriteLine("");
			registerfile.WriteLine("<div id=" + '"' + "nsbanner" + '"' + ">");
			registerfile.WriteLine("<div id=" + '"' + "bannerrow1" + '"' + ">");
			registerfile.WriteLine("<TABLE CLASS=" + '"' + "bannerparthead" + '"' + " CELLSPACING=0>");
			registerfile.WriteLine("<TR ID=" + '"' + "hdr" + '"' + ">");
			registerfile.WriteLine("");
			registerfile.WriteLine("");
			registerfile.WriteLine("<TD CLASS=" + '"' + "runninghead" + '"' + " nowrap>TLB2HTML Registration note</TD>");
			registerfile.WriteLine("<TD CLASS=" + '"' + "product" + '"' + " nowrap>Visit TLB2HTML <A HREF=\"http://www.helptools.example/tlb2html/\">Web Site</A></TD>");
			registerfile.WriteLine("</TR>");
			registerfile.WriteLine("</TABLE>");
			registerfile.WriteLine("</div>");
			registerfile.WriteLine("<div id=" + '"' + "TitleRow" + '"' + ">");
			registerfile.WriteLine("<H1 class=" + '"' + "dtH1" + '"' + ">PLEASE REGISTER TLB2HTML !</H1>");
			registerfile.WriteLine("</div></div>");
			registerfile.WriteLine("<DIV id=" + '"' + "nstext" + '"' + " valign=" + '"' + "bottom" + '"' + ">");
			registerfile.WriteLine("");
			registerfile.WriteLine("<P><font size=\"+3\">This file was created using <u><b><i>UNREGISTERED</i></b></u> version of TLB2HTML !</font></P></BODY></HTML>");
			registerfile.Flush();registerfile.Close();
		}
		
		/// <summary>
		/// Runs the whole conversion in one pass on the calling thread, and then the compiler. The
		/// order matters: scripts, images and the style sheet must exist before the project lists
		/// them; TOC.hhc stays open while every section writes its entries, so its nested lists are
		/// opened and closed in step with the section code; and the project is compiled only after
		/// TOC.hhc is closed. Each finished step raises num_topics_done and sets the overall bar to
		/// its share of num_topics.
		/// </summary>
		public void Convert()
		{
			// Show comes before any work so the bars and log are on screen; the Update calls after
			// each step repaint them, because Convert does not return to the message loop until
			// the end.
			Show();
			OverallProgres.Value = 0;
			// The destination comes from the main window's text box; CreateSubdirectory creates
			// html if it is missing and returns the existing folder otherwise, so files from an
			// earlier run are overwritten one by one and files no longer produced remain.
			DirectoryInfo DestinationDirectory = new DirectoryInfo(mGP.dsttext.Text);
			DirectoryInfo HtmlPath = DestinationDirectory.CreateSubdirectory("html");
			// The overall progress denominator counts one step per structure, enum, interface,
			// union, alias and method, plus 21 for the fixed files. For example, 2 interfaces with
			// 5 methods each, 3 structures and 1 enum give 6 + 10 + 21 = 37 steps. Interfaces that
			// are not base interfaces are counted but get no page, so the bar may stop short of
			// 100 until it is forced to 100 after the TOC is closed.
			int num_topics = mGP.TLB.no_structures + mGP.TLB.no_enums + 
										mGP.TLB.no_interfaces + mGP.TLB.no_unions +
										mGP.TLB.no_aliases;
			for(int i=0;i<mGP.TLB.no_interfaces;i++)
			{
				num_topics += mGP.TLB.ar_interfaces[i].no_methods;
			}
			// This covers the scripts, project, style sheet, index, TOC, welcome and reference
			// steps, 7 of them, and the 14 added at once before the project file, so that the last
			// topic brings the bar to 100 and not past it.
			num_topics += 21;
			// Besides the progress ratio, this counter decides which topics are replaced by the
			// registration page, so every increment shifts that choice.
			int num_topics_done = 0;

			// Everything appended to KompajlerIzlaz from here on, starting with this banner, is
			// what Save Log writes, unless an error message replaces the whole text at the end.
			KompajlerIzlaz.AppendText("Type Library to HTML Help conversion tool v1.0" + "\r\n");
			KompajlerIzlaz.AppendText("Copyright (c) 2002 by Jane Example / Example Help Tools Group " + "\r\n");
			KompajlerIzlaz.AppendText("All Rights Reserved." + "\r\n");
			KompajlerIzlaz.AppendText("\r\n");
			KompajlerIzlaz.AppendText("Conversion started... " + "\r\n");
			KompajlerIzlaz.AppendText("\r\n");
			
			// Scripts and images go into the html folder, where every page's relative script links
			// and the project's html\ entries expect them.
			WriteScriptsandGifs(HtmlPath.FullName,mGP,this);
			num_topics_done++;
			// The float division keeps the ratio fractional before scaling; in integers 1 / 37
			// would be 0. With 37 topics this shows 2 (100 × 1 / 37 = 2.7, truncated).
			OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
			Update();

			// This advances the overall bar by 14 in one jump, taking a share of the 21 fixed
			// steps reserved above.
			num_topics_done+=14;
			KompajlerIzlaz.AppendText("Writing: Help Project File" + "\r\n");
			// The project file sits in the destination folder itself, named after the library, and
			// every path inside it is relative to that folder, hence the html\ prefixes.
			StreamWriter hhpproject = File.CreateText(DestinationDirectory.FullName + "\\" + mGP.TLB.Name + ".hhp");
			CurrentTask.Text = "Writing HTML Help Project File";
			CurrentProgres.Value = 0;
			CurrentProgres.Update();
			CurrentProgres.Maximum = 100;
			hhpproject.WriteLine("[OPTIONS]");
			hhpproject.WriteLine("Compatibility=1.1 or later");
			// The .chm name, contents file and index file named here must match the files written
			// later in this method, since the compiler opens them by these names.
			hhpproject.WriteLine("Compiled file=" + mGP.TLB.Name + ".chm");
			hhpproject.WriteLine("Contents file=TOC.hhc");
			CurrentProgres.Value = 30;
			CurrentProgres.Update();
			// Default Window names the window defined under [WINDOWS] below, which also takes the
			// library's name.
			hhpproject.WriteLine("Default Window=" + mGP.TLB.Name);
			hhpproject.WriteLine("Default topic=html\\welcometopic.htm");
			hhpproject.WriteLine("Display compile progress=Yes");
			hhpproject.WriteLine("Index file=Index.hhk");
			hhpproject.WriteLine("Language=0x409 English (United States)");
			CurrentProgres.Value = 60;
			CurrentProgres.Update();
			hhpproject.WriteLine("Title=" + mGP.TLB.Name + " Component Help");
			hhpproject.WriteLine("");
			hhpproject.WriteLine("[WINDOWS]");
			// The window line repeats the contents, index and default topic names and sets the
			// title to the library name plus ' Reference'; its numeric fields are written as
			// given.
			hhpproject.WriteLine(mGP.TLB.Name + "=,"+ '"' + "TOC.hhc" + '"' + "," 
													   + '"' + "Index.hhk" + '"' + ","
													   + '"' + "html\\welcometopic.htm" + '"' + ",,,"					
													   + '"' + mGP.TLB.Name + " Reference" + '"' + ",,,0x42120,,0x300e,,,,,,,,0");
			// Only the shared scripts, style sheet and images are listed by name; the topic pages
			// are referenced from TOC.hhc instead.
			hhpproject.WriteLine("[FILES]");
			hhpproject.WriteLine("html\\start.js");
			hhpproject.WriteLine("html\\link.js");
			hhpproject.WriteLine("html\\tlbstyle.css");
			hhpproject.WriteLine("html\\gfx\\download.gif");
			hhpproject.WriteLine("html\\gfx\\email.gif");
			hhpproject.WriteLine("html\\gfx\\filter.gif");
			hhpproject.WriteLine("html\\gfx\\filter1a.gif");
			hhpproject.WriteLine("html\\gfx\\filter1b.gif");
			hhpproject.WriteLine("html\\gfx\\filter1c.gif");
			hhpproject.WriteLine("html\\gfx\\requirements.gif");
			hhpproject.WriteLine("html\\gfx\\requirements1a.gif");
			hhpproject.WriteLine("html\\gfx\\requirements1b.gif");
			hhpproject.WriteLine("html\\gfx\\requirements1c.gif");
			hhpproject.WriteLine("html\\gfx\\seealso.gif");
			hhpproject.WriteLine("html\\gfx\\seealso1a.gif");
			hhpproject.WriteLine("html\\gfx\\seealso1b.gif");
			hhpproject.WriteLine("html\\gfx\\seealso1c.gif");
			hhpproject.WriteLine("html\\gfx\\tiny.gif");
			hhpproject.WriteLine("html\\gfx\\logo.gif");
			
			CurrentProgres.Value = 100;
			CurrentProgres.Update();
			// The [INFOTYPES] section is written empty.
			hhpproject.WriteLine("[INFOTYPES]");
			hhpproject.Flush();hhpproject.Close();
			num_topics_done++;
			OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
			Update();
			
			// The sheet is named tlbstyle.css here and in the [FILES] list above; the two names
			// must agree.
			WriteCSS(HtmlPath.FullName + "\\tlbstyle.css",mGP,this);
			// This step is counted only while the form is visible; when it is not, every later
			// count is one lower, which also moves which topics get the registration page.
			if(Visible)
			{num_topics_done++;
			OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
			Update();}
			
			// The index is written with an empty list, so it adds no keyword entries; the file
			// exists because the project and window lines name Index.hhk.
			StreamWriter index = File.CreateText(DestinationDirectory.FullName + "\\Index.hhk");
			CurrentTask.Text = "Writing Index File";
			CurrentProgres.Value = 0;
			CurrentProgres.Update();
			CurrentProgres.Maximum = 100;
			index.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//IETF//DTD HTML//EN" + '"' + ">");
			index.WriteLine("<HTML>");
			index.WriteLine("<HEAD>");
			index.WriteLine("<meta name=" + '"' + "GENERATOR" + '"' + " content=" + '"' + "Type Library to HTML Help Conversion Tool v1.0" + '"' + ">");
			index.WriteLine("<!-- Sitemap 1.0 -->");
			index.WriteLine("</HEAD><BODY>");
			index.WriteLine("<UL>");
			index.WriteLine("</UL>");
			index.WriteLine("</BODY></HTML>");
			KompajlerIzlaz.AppendText("Writing: Index File" + "\r\n");
			num_topics_done++;
			OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
			Update();
			index.Flush();index.Close();

			KompajlerIzlaz.AppendText("Writing: Table of Contents (TOC File)" + "\r\n");
			// TOC.hhc is opened here and held until after the last section, so each block below
			// writes into it while also writing its own pages.
			StreamWriter toc = File.CreateText(DestinationDirectory.FullName + "\\TOC.hhc");
			CurrentTask.Text = "Generating Table Of Contents (TOC) File";
			CurrentProgres.Value = 0;
			CurrentProgres.Update();
			CurrentProgres.Maximum = 100;
			toc.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//IETF//DTD HTML//EN" + '"' + ">");
			toc.WriteLine("<HTML>");
			toc.WriteLine("<HEAD>");
			toc.WriteLine("<meta name=" + '"' + "GENERATOR" + '"' + " content=" + '"' + "Type Library to HTML Help Conversion Tool v1.0" + '"' + ">");
			toc.WriteLine("<!-- Sitemap 1.0 -->");
			toc.WriteLine("</HEAD><BODY>");
			toc.WriteLine("<OBJECT type=" + '"' + "text/site properties" + '"' + ">");
			toc.WriteLine("	<param name=" + '"' + "Foreground" + '"' + " value=" + '"' + "0x80ff" + '"' + ">");
			toc.WriteLine("	<param name=" + '"' + "Window Styles" + '"' + " value=" + '"' + "0x801225" + '"' + ">");
			toc.WriteLine("</OBJECT>");
			// This outer list closes near the end of the method, after the web-site and e-mail
			// entries.
			toc.WriteLine("<UL>");
			num_topics_done++;
			OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
			Update();
			CurrentProgres.Value = 10;
			// Introduction is a heading without a Local page; its one child is the welcome topic,
			// the same default topic the project names.
			toc.WriteLine("	<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
			toc.WriteLine("		<param name=" + '"' + "Name" + '"' + " value=" + '"' + "Introducion" + '"' + ">");
			toc.WriteLine("		</OBJECT>");
			toc.WriteLine("	<UL>");
			toc.WriteLine("		<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
			toc.WriteLine("			<param name=" + '"' + "Name" + '"' + " value=" + '"' + "Welcome" + '"' + ">");
			toc.WriteLine("			<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\welcometopic.htm" + '"' + ">");
			toc.WriteLine("			</OBJECT>");
			toc.WriteLine("	</UL>");
			
			KompajlerIzlaz.AppendText("Writing: Welcome Topic HTML File" + "\r\n");
			// The welcome page is plain HTML without the shared scripts; it shows the library name
			// and the release date and author taken from the library data.
			StreamWriter welcome = File.CreateText(HtmlPath.FullName + "\\welcometopic.htm");
			welcome.WriteLine("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=windows-1252\">");
			welcome.WriteLine("<meta name=\"generator\" content=\"Type Library to HTML Help Conversion Tool v1.0\">");
			welcome.WriteLine("<title>" + mGP.TLB.Name + " Component</title>");
			welcome.WriteLine("</head><body>");
			welcome.WriteLine("<p>&nbsp;</p>");
			welcome.WriteLine("<p align=\"center\"><b><font face=\"Arial\" size=\"5\" color=\"#000080\"><i>");
			welcome.WriteLine("<u>" + mGP.TLB.Name + " Component</u></i></font></b></p>");
			welcome.WriteLine("<p align=\"center\"><b><font face=\"Arial\" color=\"#000000\" size=\"4\">Reference" +
				"Documentation</font></b></p>");
			welcome.WriteLine("<p align=\"center\">&nbsp;</p>" +
				"<p align=\"center\">&nbsp;</p>" +
				"<p align=\"center\">&nbsp;</p>" +
				"<p align=\"center\">&nbsp;</p>");
			welcome.WriteLine("<p align=\"center\">");
			welcome.WriteLine(	"<font face=\"Arial\" color=\"#000000\">Copyright (c) " + mGP.TLB.Release_Date + " by " + 
								mGP.TLB.AuthorName +
								"</font></p>");
			welcome.WriteLine("</body></html>");
			welcome.Flush();welcome.Close();
			num_topics_done++;
			OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
			Update();

			// The reference entry opens a nested list that holds every section below; the '
			// </UL>' written before the web-site entry closes it.
			toc.WriteLine("	<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
			toc.WriteLine("		<param name=" + '"' + "Name" + '"' + " value=" + '"' + mGP.TLB.Name + " Reference" + '"' + ">");
			toc.WriteLine("		<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\reference.htm" + '"' + ">");
			toc.WriteLine("		</OBJECT>");
			toc.WriteLine("	<UL>");

			CurrentProgres.Value = 0; Update();
			StreamWriter reference = File.CreateText(HtmlPath.FullName + "\\reference.htm");
			reference.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//W3C//DTD HTML 3.2 Final//EN" + '"' + ">");
			reference.WriteLine("<HTML DIR=" + '"' + "LTR" + '"' + "><HEAD>");
			reference.WriteLine("<META HTTP-EQUIV=" + '"' + "Content-Type" + '"' + " Content=" + '"' + "text/html; charset=Windows-1252" + '"' + ">");
			reference.WriteLine("<TITLE>" + mGP.TLB.Name + "-::- Reference " + "</TITLE>");
			reference.WriteLine("<xml>");
			CurrentProgres.Value = 5; Update();
			reference.WriteLine("</xml>");
			reference.WriteLine("<SCRIPT SRC=" + '"' + "start.js" + '"' + "></SCRIPT>");
			reference.WriteLine("<SCRIPT SRC=" + '"' + "link.js" + '"' + "></SCRIPT>");
			reference.WriteLine("<!-- sn.rtf --></HEAD>");
			reference.WriteLine("<body topmargin=0 id=" + '"' + "bodyID" + '"' + " class = " + '"' + "dtBODY" + '"' + ">");
			reference.WriteLine("");
			reference.WriteLine("");
			reference.WriteLine("<div id=" + '"' + "nsbanner" + '"' + ">");
			reference.WriteLine("<div id=" + '"' + "bannerrow1" + '"' + ">");
			reference.WriteLine("<TABLE CLASS=" + '"' + "bannerparthead" + '"' + " CELLSPACING=0>");
			reference.WriteLine("<TR ID=" + '"' + "hdr" + '"' + ">");
			reference.WriteLine("");
			reference.WriteLine("");
			CurrentProgres.Value = 10; Update();
			reference.WriteLine("<TD CLASS=" + '"' + "runninghead" + '"' + " nowrap>" + mGP.TLB.component_name + "</TD>");
			reference.WriteLine("<TD CLASS=" + '"' + "product" + '"' + " nowrap>" + mGP.TLB.custom_text + "</A></TD>");

			reference.WriteLine("</TR>");
			reference.WriteLine("</TABLE>");
			reference.WriteLine("</div>");
			reference.WriteLine("<div id=" + '"' + "TitleRow" + '"' + ">");
			reference.WriteLine("<H1 class=" + '"' + "dtH1" + '"' + ">" + mGP.TLB.component_name + " Overview</H1>");
			reference.WriteLine("</div></div>");
			reference.WriteLine("<DIV id=" + '"' + "nstext" + '"' + " valign=" + '"' + "bottom" + '"' + ">");
			reference.WriteLine("");
			reference.WriteLine("<P>This section of help provides reference information for the API elements provided by <B>" + mGP.TLB.Name + "</B>.</P>");
			reference.WriteLine("<P>The <B>" + mGP.TLB.Name + "</B> reference information can be divided into following categories.</P>");
			KompajlerIzlaz.AppendText("Writing: Reference Files" + "\r\n");
			reference.WriteLine("<UL>");
			// Each category link is written only when the library has items of that kind, matching
			// the folders the sections below create, so no link points at an index page that is
			// not written.
			if(mGP.TLB.no_interfaces>0)
				reference.WriteLine("	<LI><a href=\"interfaces/index.htm\">" + "<B>Interfaces</B></a> </LI>");
			if(mGP.TLB.no_structures>0)
				reference.WriteLine("	<LI><a href=\"structures/index.htm\">" + "<B>Structures</B></a> </LI>");
			if(mGP.TLB.no_enums>0)
				reference.WriteLine("	<LI><a href=\"enums/index.htm\">" + "<B>Enumerated Types</B></a></LI>");
			if(mGP.TLB.no_unions>0)
				reference.WriteLine("	<LI><a href=\"unions/index.htm\">" + "<B>Union Types</B></a></LI>");
			if(mGP.TLB.no_aliases>0)
				reference.WriteLine("	<LI><a href=\"aliases/index.htm\">" + "<B>Aliases</B></a></LI>");
			reference.WriteLine("</UL>");
			CurrentProgres.Value = 80; Update();
	
			// writeFooter gets 0 for this page in html and 1 for the section index pages one
			// folder below.
			mGP.TLB.writeFooter(reference,0);
			CurrentProgres.Value = 100; Update();
			num_topics_done++;
			OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
			Update();
			reference.Flush();reference.Close();

			// Every section follows one pattern: a TOC heading pointing at the section's
			// index.htm, the index page listing the items, then a page per item with its TOC
			// entry, all inside the heading's own child list.
			if(mGP.TLB.no_interfaces>0)
			{
				// Kept as a DirectoryInfo so each interface's folder can be created inside it
				// below.
				DirectoryInfo interfaces = HtmlPath.CreateSubdirectory("interfaces");
				StreamWriter interfacesindex = File.CreateText(HtmlPath.FullName + "\\interfaces\\index.htm");
				interfacesindex.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//W3C//DTD HTML 3.2 Final//EN" + '"' + ">");
				interfacesindex.WriteLine("<HTML DIR=" + '"' + "LTR" + '"' + "><HEAD>");
				interfacesindex.WriteLine("<META HTTP-EQUIV=" + '"' + "Content-Type" + '"' + " Content=" + '"' + "text/html; charset=Windows-1252" + '"' + ">");
				interfacesindex.WriteLine("<TITLE>" + mGP.TLB.Name + "-::- Interface List</TITLE>");
				interfacesindex.WriteLine("<xml>");
				CurrentProgres.Value = 5; Update();
				interfacesindex.WriteLine("</xml>");
				interfacesindex.WriteLine("<SCRIPT SRC=\"../link.js\"></SCRIPT>");
				interfacesindex.WriteLine("<SCRIPT SRC=\"../start.js\"></SCRIPT>");
				interfacesindex.WriteLine("<!-- sn.rtf --></HEAD>");
				interfacesindex.WriteLine("<body topmargin=0 id=\"bodyID\" class = \"dtBODY\">");
				interfacesindex.WriteLine("");
				interfacesindex.WriteLine("");
				interfacesindex.WriteLine("<div id=\"nsbanner\">");
				interfacesindex.WriteLine("<div id=\"bannerrow1\">");
				interfacesindex.WriteLine("<TABLE CLASS=\"bannerparthead\" CELLSPACING=0>");
				interfacesindex.WriteLine("<TR ID=\"hdr\">");
				interfacesindex.WriteLine("<TD CLASS=\"runninghead\" nowrap>" + mGP.TLB.component_name + "</TD>");
				interfacesindex.WriteLine("<TD CLASS=\"product\" nowrap>&nbsp;</TD>");
				interfacesindex.WriteLine("</TR>");
				interfacesindex.WriteLine("</TABLE>");
				interfacesindex.WriteLine("</div>");
				interfacesindex.WriteLine("<div id=\"TitleRow\">");
				interfacesindex.WriteLine("<H1 class=\"dtH1\">" + mGP.TLB.component_name + " Interfaces</H1>");
				interfacesindex.WriteLine("</div></div>");
				interfacesindex.WriteLine("<DIV id=\"nstext\" valign=\"bottom\">");
				interfacesindex.WriteLine("<P>This section contains reference information for the COM interfaces provided by <B>" + mGP.TLB.Name + "</B>. " +
					"The following interfaces are used with <B>" + mGP.TLB.Name + "</B>.</P>");
				interfacesindex.WriteLine("");
				interfacesindex.WriteLine("<UL>");
				// Only interfaces with baseitf set are listed, the same test that decides below
				// which interfaces get a folder and TOC entry, so the list and the folders match.
				for(int i=0; i<mGP.TLB.no_interfaces; i++)
				{
					if(mGP.TLB.ar_interfaces[i].baseitf)
						interfacesindex.WriteLine("	<LI><A HREF=\"" + mGP.TLB.ar_interfaces[i].Name + "/index.htm\"><B>" + mGP.TLB.ar_interfaces[i].Name + "</B></A></LI>");
				}
				interfacesindex.WriteLine("</UL>");
				interfacesindex.WriteLine("");
				mGP.TLB.writeFooter(interfacesindex,1);
				interfacesindex.Flush();interfacesindex.Close();

				toc.WriteLine("		<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
				toc.WriteLine("      \t\t<param name=" + '"' + "Name" + '"' + " value=" + '"' + "Interfaces" + '"' + ">");
				toc.WriteLine("\t       \t<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html/interfaces/index.htm" + '"' + ">");
				toc.WriteLine("			</OBJECT>");
			
				toc.WriteLine("		<UL>");
				for(int i=0;i<mGP.TLB.no_interfaces;i++)
					if(mGP.TLB.ar_interfaces[i].baseitf)
					{
						// Each interface gets a folder named after it, holding index.htm and one
						// page per method; two interfaces with the same name would share one
						// folder and overwrite each other's pages.
						DirectoryInfo interfaceitem = interfaces.CreateSubdirectory(mGP.TLB.ar_interfaces[i].Name);
						CurrentProgres.Value = 0;
						CurrentTask.Text = "Writing Interface: " + mGP.TLB.ar_interfaces[i].Name;
						Update();
						
						toc.WriteLine("			<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
						toc.WriteLine("				<param name=" + '"' + "Name" + '"' + " value=" + '"' + mGP.TLB.ar_interfaces[i].Name + '"' + ">");
						toc.WriteLine("				<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\interfaces\\" + mGP.TLB.ar_interfaces[i].Name + "\\index.htm" + '"' + ">");
						toc.WriteLine("				</OBJECT>");
						
						// When the counter is a multiple of 4 and GlavniProzor.FileFilter()
						// returns false, a registration page is written at the path the real page
						// would take, so the TOC link still opens a page. With the form visible
						// the counter is 21 on reaching the first interface, so its index page is
						// real (21 mod 4 = 1), its first two methods at 22 and 23 are real, and a
						// third method at 24 gets the registration page.
						if(num_topics_done % 4==0 && !GlavniProzor.FileFilter())
							WritePleaseRegister(interfaceitem.FullName + "\\index.htm",2,mGP.TLB);
						else
							mGP.TLB.ar_interfaces[i].WriteFile(interfaceitem.FullName,mGP.TLB,this);
						// The method list is opened for every listed interface, even one without
						// methods, and closed after the loop.
						toc.WriteLine("			<UL>");
						num_topics_done++;
						OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
						Update();
						for(int j=0;j<mGP.TLB.ar_interfaces[i].no_methods;j++)
						{
							CurrentTask.Text = "Writing Interface Method: " + mGP.TLB.ar_interfaces[i].Name + "::" + mGP.TLB.ar_interfaces[i].ar_methods[j].Name;
							Update();
							toc.WriteLine("				<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
							toc.WriteLine("					<param name=" + '"' + "Name" + '"' + " value=" + '"' + mGP.TLB.ar_interfaces[i].Name + "::" + mGP.TLB.ar_interfaces[i].ar_methods[j].Name + '"' + ">");
							// The TOC link and the registration page path both use PageName(), so
							// a method's file and its TOC entry carry the same name.
							toc.WriteLine("					<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\interfaces\\" + mGP.TLB.ar_interfaces[i].Name + "\\" + mGP.TLB.ar_interfaces[i].ar_methods[j].PageName() + ".htm" + '"' + ">");
							toc.WriteLine("					</OBJECT>");
							
							if(num_topics_done % 4==0 && !GlavniProzor.FileFilter())
								WritePleaseRegister(interfaceitem.FullName + "\\" + mGP.TLB.ar_interfaces[i].ar_methods[j].PageName() +
									".htm",2,mGP.TLB);
							else
								mGP.TLB.ar_interfaces[i].ar_methods[j].WriteFile(interfaceitem.FullName,mGP.TLB,this);
							num_topics_done++;
							OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
							Update();
						}
						toc.WriteLine("			</UL>");
					}
				toc.WriteLine("		</UL>");
			}
			// Unlike interfaces, the heading's child list opens before the index page is written,
			// and every structure is listed and gets a folder, with no baseitf test.
			if(mGP.TLB.no_structures>0)
			{
				toc.WriteLine("		<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
				toc.WriteLine("        \t\t<param name=" + '"' + "Name" + '"' + " value=" + '"' + "Structures" + '"' + ">");
				toc.WriteLine("\t        \t<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\structures\\index.htm" + '"' + ">");
				toc.WriteLine("			</OBJECT>");
				toc.WriteLine("			<UL>");
				DirectoryInfo structures = HtmlPath.CreateSubdirectory("structures");
				StreamWriter structuresindex = File.CreateText(HtmlPath.FullName + "\\structures\\index.htm");
				structuresindex.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//W3C//DTD HTML 3.2 Final//EN" + '"' + ">");
				structuresindex.WriteLine("<HTML DIR=" + '"' + "LTR" + '"' + "><HEAD>");
				structuresindex.WriteLine("<META HTTP-EQUIV=" + '"' + "Content-Type" + '"' + " Content=" + '"' + "text/html; charset=Windows-1252" + '"' + ">");
				structuresindex.WriteLine("<TITLE>" + mGP.TLB.Name + "-::- Structures</TITLE>");
				structuresindex.WriteLine("<xml>");
				CurrentProgres.Value = 5; Update();
				structuresindex.WriteLine("</xml>");
				structuresindex.WriteLine("<SCRIPT SRC=\"../link.js\"></SCRIPT>");
				structuresindex.WriteLine("<SCRIPT SRC=\"../start.js\"></SCRIPT>");
				structuresindex.WriteLine("<!-- sn.rtf --></HEAD>");
				structuresindex.WriteLine("<body topmargin=0 id=\"bodyID\" class = \"dtBODY\">");
				structuresindex.WriteLine("");
				structuresindex.WriteLine("");
				structuresindex.WriteLine("<div id=\"nsbanner\">");
				structuresindex.WriteLine("<div id=\"bannerrow1\">");
				structuresindex.WriteLine("<TABLE CLASS=\"bannerparthead\" CELLSPACING=0>");
				structuresindex.WriteLine("<TR ID=\"hdr\">");
				structuresindex.WriteLine("<TD CLASS=\"runninghead\" nowrap>" + mGP.TLB.component_name + "</TD>");
				structuresindex.WriteLine("<TD CLASS=\"product\" nowrap>&nbsp;</TD>");
				structuresindex.WriteLine("</TR>");
				structuresindex.WriteLine("</TABLE>");
				structuresindex.WriteLine("</div>");
				structuresindex.WriteLine("<div id=\"TitleRow\">");
				structuresindex.WriteLine("<H1 class=\"dtH1\">" + mGP.TLB.component_name + " Structures</H1>");
				structuresindex.WriteLine("</div></div>");
				structuresindex.WriteLine("<DIV id=\"nstext\" valign=\"bottom\">");
				structuresindex.WriteLine("<P>This section contains information about the structures used with <B>" + mGP.TLB.Name + "</B>.</P>");
				structuresindex.WriteLine("");
				structuresindex.WriteLine("<UL>");
				for(int i=0; i<mGP.TLB.no_structures; i++)
					structuresindex.WriteLine("	<LI><A HREF=\"" + mGP.TLB.ar_structures[i].Name + "/index.htm\"><B>" + mGP.TLB.ar_structures[i].Name + "</B></A></LI>");
				structuresindex.WriteLine("</UL>");
				structuresindex.WriteLine("");
				mGP.TLB.writeFooter(structuresindex,1);
				structuresindex.Flush();structuresindex.Close();

				// Each structure gets html\structures\Name\index.htm, the path used by both the
				// section index link and the TOC entry.
				for(int i=0;i<mGP.TLB.no_structures;i++)
				{
					DirectoryInfo structureitem = structures.CreateSubdirectory(mGP.TLB.ar_structures[i].Name);
					CurrentTask.Text = "Writing Structure: " + mGP.TLB.ar_structures[i].Name;
					Update();
					
					toc.WriteLine("			<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
					toc.WriteLine("				<param name=" + '"' + "Name" + '"' + " value=" + '"' + mGP.TLB.ar_structures[i].Name + '"' + ">");
					toc.WriteLine("				<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\structures\\" + mGP.TLB.ar_structures[i].Name + "\\index.htm" + '"' + ">");
					toc.WriteLine("				</OBJECT>");
					
					if(num_topics_done % 4==0 && !GlavniProzor.FileFilter())
						WritePleaseRegister(structureitem.FullName + "\\index.htm",2,mGP.TLB);
					else
						mGP.TLB.ar_structures[i].WriteFile(structureitem.FullName,mGP.TLB,this);
					num_topics_done++;
					OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
					Update();
				}
				toc.WriteLine("			</UL>");
			}
			// Same layout as structures: html\enums\index.htm, then a folder with index.htm for
			// each enum.
			if(mGP.TLB.no_enums>0)
			{
				toc.WriteLine("		<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
				toc.WriteLine("        \t\t<param name=" + '"' + "Name" + '"' + " value=" + '"' + "Enumerated Types" + '"' + ">");
				toc.WriteLine("\t        \t<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\enums\\index.htm" + '"' + ">");
				toc.WriteLine("			</OBJECT>");
				toc.WriteLine("			<UL>");
				DirectoryInfo enums = HtmlPath.CreateSubdirectory("enums");
				StreamWriter enumsindex = File.CreateText(HtmlPath.FullName + "\\enums\\index.htm");
				enumsindex.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//W3C//DTD HTML 3.2 Final//EN" + '"' + ">");
				enumsindex.WriteLine("<HTML DIR=" + '"' + "LTR" + '"' + "><HEAD>");
				enumsindex.WriteLine("<META HTTP-EQUIV=" + '"' + "Content-Type" + '"' + " Content=" + '"' + "text/html; charset=Windows-1252" + '"' + ">");
				enumsindex.WriteLine("<TITLE>" + mGP.TLB.Name + "-::- Enumerated Types</TITLE>");
				enumsindex.WriteLine("<xml>");
				CurrentProgres.Value = 5; Update();
				enumsindex.WriteLine("</xml>");
				enumsindex.WriteLine("<SCRIPT SRC=\"../link.js\"></SCRIPT>");
				enumsindex.WriteLine("<SCRIPT SRC=\"../start.js\"></SCRIPT>");
				enumsindex.WriteLine("<!-- sn.rtf --></HEAD>");
				enumsindex.WriteLine("<body topmargin=0 id=\"bodyID\" class = \"dtBODY\">");
				enumsindex.WriteLine("");
				enumsindex.WriteLine("");
				enumsindex.WriteLine("<div id=\"nsbanner\">");
				enumsindex.WriteLine("<div id=\"bannerrow1\">");
				enumsindex.WriteLine("<TABLE CLASS=\"bannerparthead\" CELLSPACING=0>");
				enumsindex.WriteLine("<TR ID=\"hdr\">");
				enumsindex.WriteLine("<TD CLASS=\"runninghead\" nowrap>" + mGP.TLB.component_name + "</TD>");
				enumsindex.WriteLine("<TD CLASS=\"product\" nowrap>&nbsp;</TD>");
				enumsindex.WriteLine("</TR>");
				enumsindex.WriteLine("</TABLE>");
				enumsindex.WriteLine("</div>");
				enumsindex.WriteLine("<div id=\"TitleRow\">");
				enumsindex.WriteLine("<H1 class=\"dtH1\">" + mGP.TLB.component_name + " Enumerated Types</H1>");
				enumsindex.WriteLine("</div></div>");
				enumsindex.WriteLine("<DIV id=\"nstext\" valign=\"bottom\">");
				enumsindex.WriteLine("<P>This section contains information about the following enumerated types used with <B>" + mGP.TLB.Name + "</B>.</P>");
				enumsindex.WriteLine("");
				enumsindex.WriteLine("<UL>");
				for(int i=0; i<mGP.TLB.no_enums; i++)
					enumsindex.WriteLine("	<LI><A HREF=\"" + mGP.TLB.ar_enums[i].Name + "/index.htm\"><B>" + mGP.TLB.ar_enums[i].Name + "</B></A></LI>");
				enumsindex.WriteLine("</UL>");
				enumsindex.WriteLine("");
				mGP.TLB.writeFooter(enumsindex,1);
				enumsindex.Flush();enumsindex.Close();
				
				for(int i=0;i<mGP.TLB.no_enums;i++)
				{
					DirectoryInfo enumitem = enums.CreateSubdirectory(mGP.TLB.ar_enums[i].Name);
					CurrentTask.Text = "Writing Enum: " + mGP.TLB.ar_enums[i].Name;
					Update();
					
					toc.WriteLine("			<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
					toc.WriteLine("				<param name=" + '"' + "Name" + '"' + " value=" + '"' + mGP.TLB.ar_enums[i].Name + '"' + ">");
					toc.WriteLine("				<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\enums\\" + mGP.TLB.ar_enums[i].Name + "\\index.htm" + '"' + ">");
					toc.WriteLine("				</OBJECT>");
					
					if(num_topics_done % 4==0 && !GlavniProzor.FileFilter())
						WritePleaseRegister(enumitem.FullName + "\\index.htm",2,mGP.TLB);
					else
						mGP.TLB.ar_enums[i].WriteFile(enumitem.FullName,mGP.TLB,this);
					num_topics_done++;
					OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
					Update();
				}
				toc.WriteLine("			</UL>");
			}
			if(mGP.TLB.no_unions>0)
			{
				toc.WriteLine("		<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
				toc.WriteLine("        \t\t<param name=" + '"' + "Name" + '"' + " value=" + '"' + "Union Types" + '"' + ">");
				toc.WriteLine("\t        \t<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\unions\\index.htm" + '"' + ">");
				toc.WriteLine("			</OBJECT>");
				toc.WriteLine("			<UL>");
				DirectoryInfo unions = HtmlPath.CreateSubdirectory("unions");
				StreamWriter unionsindex = File.CreateText(HtmlPath.FullName + "\\unions\\index.htm");
				unionsindex.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//W3C//DTD HTML 3.2 Final//EN" + '"' + ">");
				unionsindex.WriteLine("<HTML DIR=" + '"' + "LTR" + '"' + "><HEAD>");
				unionsindex.WriteLine("<META HTTP-EQUIV=" + '"' + "Content-Type" + '"' + " Content=" + '"' + "text/html; charset=Windows-1252" + '"' + ">");
				unionsindex.WriteLine("<TITLE>" + mGP.TLB.Name + "-::- Union Types</TITLE>");
				unionsindex.WriteLine("<xml>");
				CurrentProgres.Value = 5; Update();
				unionsindex.WriteLine("</xml>");
				unionsindex.WriteLine("<SCRIPT SRC=\"../link.js\"></SCRIPT>");
				unionsindex.WriteLine("<SCRIPT SRC=\"../start.js\"></SCRIPT>");
				unionsindex.WriteLine("<!-- sn.rtf --></HEAD>");
				unionsindex.WriteLine("<body topmargin=0 id=\"bodyID\" class = \"dtBODY\">");
				unionsindex.WriteLine("");
				unionsindex.WriteLine("");
				unionsindex.WriteLine("<div id=\"nsbanner\">");
				unionsindex.WriteLine("<div id=\"bannerrow1\">");
				unionsindex.WriteLine("<TABLE CLASS=\"bannerparthead\" CELLSPACING=0>");
				unionsindex.WriteLine("<TR ID=\"hdr\">");
				unionsindex.WriteLine("<TD CLASS=\"runninghead\" nowrap>" + mGP.TLB.component_name + "</TD>");
				unionsindex.WriteLine("<TD CLASS=\"product\" nowrap>&nbsp;</TD>");
				unionsindex.WriteLine("</TR>");
				unionsindex.WriteLine("</TABLE>");
				unionsindex.WriteLine("</div>");
				unionsindex.WriteLine("<div id=\"TitleRow\">");
				unionsindex.WriteLine("<H1 class=\"dtH1\">" + mGP.TLB.component_name + " Union Types</H1>");
				unionsindex.WriteLine("</div></div>");
				unionsindex.WriteLine("<DIV id=\"nstext\" valign=\"bottom\">");
				unionsindex.WriteLine("<P>This section contains information about the following union types used with <B>" + mGP.TLB.Name + "</B>.</P>");
				unionsindex.WriteLine("");
				unionsindex.WriteLine("<UL>");
				for(int i=0; i<mGP.TLB.no_unions; i++)
					unionsindex.WriteLine("	<LI><A HREF=\"" + mGP.TLB.ar_unions[i].Name + "/index.htm\"><B>" + mGP.TLB.ar_unions[i].Name + "</B></A></LI>");
				unionsindex.WriteLine("</UL>");
				unionsindex.WriteLine("");
				mGP.TLB.writeFooter(unionsindex,1);
				unionsindex.Flush();unionsindex.Close();
				
				for(int i=0;i<mGP.TLB.no_unions;i++)
				{
					DirectoryInfo unionitem = unions.CreateSubdirectory(mGP.TLB.ar_unions[i].Name);
					CurrentTask.Text = "Writing Enum: " + mGP.TLB.ar_unions[i].Name;
					Update();
					
					toc.WriteLine("			<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
					toc.WriteLine("				<param name=" + '"' + "Name" + '"' + " value=" + '"' + mGP.TLB.ar_unions[i].Name + '"' + ">");
					toc.WriteLine("				<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\unions\\" + mGP.TLB.ar_unions[i].Name + "\\index.htm" + '"' + ">");
					toc.WriteLine("				</OBJECT>");
					
					if(num_topics_done % 4==0 && !GlavniProzor.FileFilter())
						WritePleaseRegister(unionitem.FullName + "\\index.htm",2,mGP.TLB);
					else
						mGP.TLB.ar_unions[i].WriteFile(HtmlPath.FullName,mGP.TLB,this);
					num_topics_done++;
					OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
					Update();
				}
				toc.WriteLine("			</UL>");
			}
			// Aliases differ from the other sections: each is a single page,
			// html\aliases\Name.htm, with no folder of its own, which is why the index links to
			// Name.htm and the registration page uses level 1.
			if(mGP.TLB.no_aliases>0)
			{
				toc.WriteLine("		<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
				toc.WriteLine("        \t\t<param name=" + '"' + "Name" + '"' + " value=" + '"' + "Aliases" + '"' + ">");
				toc.WriteLine("\t        \t<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\aliases\\index.htm" + '"' + ">");
				toc.WriteLine("			</OBJECT>");
				toc.WriteLine("			<UL>");
				DirectoryInfo aliases = HtmlPath.CreateSubdirectory("aliases");
				StreamWriter aliasesindex = File.CreateText(HtmlPath.FullName + "\\aliases\\index.htm");
				aliasesindex.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//W3C//DTD HTML 3.2 Final//EN" + '"' + ">");
				aliasesindex.WriteLine("<HTML DIR=" + '"' + "LTR" + '"' + "><HEAD>");
				aliasesindex.WriteLine("<META HTTP-EQUIV=" + '"' + "Content-Type" + '"' + " Content=" + '"' + "text/html; charset=Windows-1252" + '"' + ">");
				aliasesindex.WriteLine("<TITLE>" + mGP.TLB.Name + "-::- Aliases</TITLE>");
				aliasesindex.WriteLine("<xml>");
				CurrentProgres.Value = 5; Update();
				aliasesindex.WriteLine("</xml>");
				aliasesindex.WriteLine("<SCRIPT SRC=\"../link.js\"></SCRIPT>");
				aliasesindex.WriteLine("<SCRIPT SRC=\"../start.js\"></SCRIPT>");
				aliasesindex.WriteLine("<!-- sn.rtf --></HEAD>");
				aliasesindex.WriteLine("<body topmargin=0 id=\"bodyID\" class = \"dtBODY\">");
				aliasesindex.WriteLine("");
				aliasesindex.WriteLine("");
				aliasesindex.WriteLine("<div id=\"nsbanner\">");
				aliasesindex.WriteLine("<div id=\"bannerrow1\">");
				aliasesindex.WriteLine("<TABLE CLASS=\"bannerparthead\" CELLSPACING=0>");
				aliasesindex.WriteLine("<TR ID=\"hdr\">");
				aliasesindex.WriteLine("<TD CLASS=\"runninghead\" nowrap>" + mGP.TLB.component_name + "</TD>");
				aliasesindex.WriteLine("<TD CLASS=\"product\" nowrap>&nbsp;</TD>");
				aliasesindex.WriteLine("</TR>");
				aliasesindex.WriteLine("</TABLE>");
				aliasesindex.WriteLine("</div>");
				aliasesindex.WriteLine("<div id=\"TitleRow\">");
				aliasesindex.WriteLine("<H1 class=\"dtH1\">" + mGP.TLB.component_name + " Alias Types</H1>");
				aliasesindex.WriteLine("</div></div>");
				aliasesindex.WriteLine("<DIV id=\"nstext\" valign=\"bottom\">");
				aliasesindex.WriteLine("<P>This section contains information about the following alias types used with <B>" + mGP.TLB.Name + "</B>.</P>");
				aliasesindex.WriteLine("");
				aliasesindex.WriteLine("<UL>");
				for(int i=0; i<mGP.TLB.no_aliases; i++)
					aliasesindex.WriteLine("	<LI><A HREF=\"" + mGP.TLB.ar_aliases[i].Name + ".htm\"><B>" + mGP.TLB.ar_aliases[i].Name + "</B></A></LI>");
				aliasesindex.WriteLine("</UL>");
				aliasesindex.WriteLine("");
				mGP.TLB.writeFooter(aliasesindex,1);
				aliasesindex.Flush();aliasesindex.Close();
				
				for(int i=0;i<mGP.TLB.no_aliases;i++)
				{
					CurrentTask.Text = "Writing Enum: " + mGP.TLB.ar_aliases[i].Name;
					Update();
					
					toc.WriteLine("			<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
					toc.WriteLine("				<param name=" + '"' + "Name" + '"' + " value=" + '"' + mGP.TLB.ar_aliases[i].Name + '"' + ">");
					toc.WriteLine("				<param name=" + '"' + "Local" + '"' + " value=" + '"' + "html\\aliases\\" + mGP.TLB.ar_aliases[i].Name + ".htm" + '"' + ">");
					toc.WriteLine("				</OBJECT>");
					
					if(num_topics_done % 4==0 && !GlavniProzor.FileFilter())
						WritePleaseRegister(aliases.FullName + "\\" + mGP.TLB.ar_aliases[i].Name + ".htm",1,mGP.TLB);
					else
						mGP.TLB.ar_aliases[i].WriteFile(aliases.FullName,mGP.TLB,this);
					num_topics_done++;
					OverallProgres.Value = (int)(100.0f * ((float)num_topics_done / num_topics));
					Update();
				}
				toc.WriteLine("			</UL>");
			}
			// Closes the list opened under the reference entry; the web-site and e-mail entries
			// then sit at top level beside Introduction and the reference.
			toc.WriteLine("    </UL>");
			toc.WriteLine("	<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
			toc.WriteLine("		<param name=" + '"' + "Name" + '"' + " value=" + '"' + mGP.TLB.Name + " WebSite" + '"' + ">");
			// The library's web address and e-mail are written as given; the e-mail gets a mailto:
			// prefix, so an empty address yields a bare 'mailto:' entry.
			toc.WriteLine("		<param name=" + '"' + "Local" + '"' + " value=" + '"' + mGP.TLB.Web_URL + '"' + ">");
			toc.WriteLine("		<param name=" + '"' + "ImageNumber" + '"' + " value=" + '"' + "15" + '"' + ">");
			toc.WriteLine("		</OBJECT>");
			toc.WriteLine("	<LI> <OBJECT type=" + '"' + "text/sitemap" + '"' + ">");
			toc.WriteLine("		<param name=" + '"' + "Name" + '"' + " value=" + '"' + "E-mail" + '"' + ">");
			toc.WriteLine("		<param name=" + '"' + "Local" + '"' + " value=" + '"' + "mailto:" + mGP.TLB.email + '"' + ">");
			toc.WriteLine("		<param name=" + '"' + "ImageNumber" + '"' + " value=" + '"' + "25" + '"' + ">");
			toc.WriteLine("		</OBJECT>");
			toc.WriteLine("</UL>");
			toc.WriteLine("</BODY></HTML>");
			// The TOC is closed before the compiler runs, so the compiler reads the complete file.
			toc.Flush();toc.Close();

			KompajlerIzlaz.AppendText("\r\n");
			KompajlerIzlaz.AppendText("Finishing HTML Help generation..." + "\r\n");
			KompajlerIzlaz.AppendText("Done !" + "\r\n");
			KompajlerIzlaz.AppendText("\r\n");
			KompajlerIzlaz.AppendText("\r\n");
			
			// From here on, log and bar updates depend on Visible, while the file writing above
			// did not.
			if(Visible)
				KompajlerIzlaz.AppendText("Searching for Microsoft HTML Help Workshop Compiler..." + "\r\n");

			if(Visible)
			{
				// The overall bar is forced to 100 at this point, whatever the ratio reached.
				CurrentProgres.Value = 0;
				OverallProgres.Value = 100;
				Update();
			}

//*************************************************
//*************Kompajliranje help fajla************
//*************************************************
			{
				// succes tracks whether compilation can go ahead through three checks, a usable
				// folder, an existing folder and an openable hhc.exe, and errormsg holds the text
				// shown if one fails.
				bool succes = true;
				String errormsg = "";
				String hhwpath="";
				try
				{
					// The first line of hhwpath.dat in the working directory names the HTML Help
					// Workshop folder; a missing or unreadable file throws into the catch, and an
					// empty file gives null, for which Directory.Exists returns false.
					StreamReader reader = File.OpenText(GlavniProzor.WorkingDirectory + "\\hhwpath.dat");
					hhwpath = reader.ReadLine();
					reader.Close();
					succes = Directory.Exists(hhwpath);
					if(!succes)hhwpath = "";
				}
				catch
				{
					succes = false;
				}
				if(!succes)
				{
					errormsg = "";
					// ProgramFiles resolves to the current machine's program folder, and a fixed
					// subfolder name is appended to it.
					hhwpath = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\HTML Help Workshop";
					// The default folder is then tried as the folder from the file is.
					succes = true;
				}
				DirectoryInfo HHW = new DirectoryInfo(hhwpath);
				// If neither location exists, the compile step is skipped and only the message
				// here is shown, in place of the log, as the other compiler errors are.
				if(!HHW.Exists)
				{
					succes = false;
					errormsg = "HTML Help Workshop Installation not found ! " + "\r\n";
				}

				// The folder's full name: Mono starts no program whose path begins with a backslash,
				// as the default folder's does where there is no Program Files folder.
				String HHWexe = HHW.FullName + "\\hhc.exe";
				
				if(succes)
				{
					CurrentTask.Text = "Trying to compile output...";
					try
					{
						// Opening hhc.exe checks that the executable exists before the process is
						// started, so its absence is reported with the exception message in the
						// log. It is opened for reading only, as a protected folder allows.
						FileStream exefile = File.Open(HHWexe,FileMode.Open,FileAccess.Read);
						exefile.Close();
					}
					catch(FileNotFoundException e)
					{
						// Only FileNotFoundException is caught here; any other error from
						// File.Open leaves Convert as an exception.
						errormsg = "HTML Help Workshop Compiler not found ! " + "\r\n" + e.Message;
						succes = false;
					}
				}

				if(succes)
				{
					// The .hhp path is wrapped in quotes, because it may contain spaces. The
					// executable path is passed plain: the process start quotes it itself where
					// needed, and a quoted file name cannot be started on Mono.
					System.Diagnostics.ProcessStartInfo procsi = new System.Diagnostics.ProcessStartInfo(
						 HHWexe,
						 "\"" + DestinationDirectory.FullName + "\\" + mGP.TLB.Name + ".hhp\"");
					// Stored quoted for ViewOutput_Click, which hands it to the shell; its name
					// matches 'Compiled file' in the project.
					compiled = "\"" + DestinationDirectory.FullName + "\\" + mGP.TLB.Name + ".chm\"";
					// No console window, plus redirected standard output, which needs
					// UseShellExecute off, lets the compiler's text be read into the log line by
					// line.
					procsi.CreateNoWindow = true;
					procsi.UseShellExecute = false;
					procsi.RedirectStandardOutput = true;
					System.Diagnostics.Process hhw = new System.Diagnostics.Process();
					hhw.StartInfo=procsi;
					// Start returns true once the compiler process is running; the lines logged
					// below come from it.
					if(hhw.Start())
					{
						KompajlerIzlaz.AppendText("Compiling Project File..." + "\r\n");
						KompajlerIzlaz.AppendText("Compiler Output:" + "\r\n");
						KompajlerIzlaz.AppendText("\r\n");
						KompajlerIzlaz.AppendText("\r\n");
						KompajlerIzlaz.AppendText("\r\n");
						// The counter is reused to move the current bar once per nonblank compiler
						// line, with the topic estimate as the denominator; a compiler that prints
						// more lines than that keeps the bar at 100.
						num_topics_done = 0;
						
						// The loop ends when the compiler closes its output, so the lines it wrote
						// just before it ended are shown too.
						String s = "";
						while(s!=null)
						{
							s = hhw.StandardOutput.ReadLine();
							// Blank lines are left out of the log and do not move the bar.
							if(s!=null && s!="")
							{
								if(Visible)
								{
									num_topics_done++;
									CurrentProgres.Value = Math.Min(100, (int)(100.0f * ((float)num_topics_done / num_topics)));
									Update();
								}
								KompajlerIzlaz.AppendText(s + "\r\n");
							}
						}
						// WaitForExit comes after the output has been read to its end; waiting
						// first could block for good if the compiler filled its output pipe and
						// waited for a reader.
						hhw.WaitForExit();
						if(Visible)
						{
							CurrentProgres.Value = 100;
							Update();
							// Save Log and View Output are enabled only here, after a compiler
							// run, so compiled is set before View Output can be clicked.
							SaveLog.Enabled = true;
							ViewOutput.Enabled = true;
						}
					}
					else
					{
						// If Start returns false, the log gets one line and Save Log and View
						// Output stay disabled.
						if(Visible)
							KompajlerIzlaz.AppendText("Could not start HTML Help Workshop Compiler !" + "\r\n");
					}
				}
				else
				{
					// On a failed check the log text is replaced by the error message, so the
					// conversion lines logged above are no longer shown or saved.
					if(Visible)
						KompajlerIzlaz.Text = errormsg;
				}
				// Close becomes usable only here, so the form cannot be closed through it while
				// conversion runs; the title changes to 'Done !' whether or not compiling
				// succeeded.
				if(Visible)
				{
					CloseButton.Enabled=true;
					Text = "Done !";
				}
			}
		}

		/// <summary>
		/// Handler for the Close button, which Convert enables only when it finishes.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Writes the log line by line to the chosen file, replacing an existing one; cancelling
		/// the dialog writes nothing. Lines splits the text at its line breaks, so the saved file
		/// has the same lines as the box.
		/// </summary>
		private void SaveLog_Click(object sender, System.EventArgs e)
		{
			if(SaveLogDialog.ShowDialog()==DialogResult.OK)
			{
				TextWriter writer = File.CreateText(SaveLogDialog.FileName);
				for(int i=0;i<KompajlerIzlaz.Lines.Length;i++)
				{
					writer.WriteLine(KompajlerIzlaz.Lines[i]);
				}
				writer.Flush();writer.Close();
			}
		}

		/// <summary>
		/// Opens the compiled .chm through the shell, which picks the program registered for the
		/// file type. WaitForExit then blocks this form's thread until that program exits, so the
		/// form does not repaint or respond while the help is open. If Start reports no process, an
		/// error box is shown.
		/// </summary>
		private void ViewOutput_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.ProcessStartInfo procsi = new System.Diagnostics.ProcessStartInfo(
				compiled);
			// The shell must be used here, since a .chm is a document, not a program that can be
			// started directly.
			procsi.UseShellExecute = true;
			procsi.RedirectStandardOutput = false;
			System.Diagnostics.Process hhw = new System.Diagnostics.Process();
			hhw.StartInfo=procsi;
			if(hhw.Start())
			{
				hhw.WaitForExit();
			}
			else
				MessageBox.Show("Could not start compiled HTML Help file !", "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
