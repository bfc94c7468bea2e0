using System.IO;
using System.Text;
using Xunit;

public class Vb6ConversionTests
{
    const string Form = @"VERSION 5.00
Begin VB.Form Form1 
   BackColor       =   &H8000000F&
   Caption         =   ""受注入力""
   ClientHeight    =   3000
   ClientWidth     =   6000
   Begin VB.Label lblName 
      Caption         =   $""Form1.frx"":0000
      ForeColor       =   &H000000FF&
      BeginProperty Font 
         Name            =   ""MS UI Gothic""
         Size            =   12
         Weight          =   700
         Strikethrough   =   -1  'True
      EndProperty
      Height          =   300
      Left            =   150
      TabIndex        =   0
      Top             =   300
      Width           =   1500
   End
   Begin VB.ComboBox cboKind 
      Height          =   300
      List            =   ""Form1.frx"":0020
      Left            =   1800
      TabIndex        =   1
      Top             =   300
      Width           =   1500
   End
   Begin VB.Frame fraKind 
      Caption         =   ""区分""
      Height          =   1200
      Left            =   150
      TabIndex        =   2
      Top             =   750
      Width           =   2400
      Begin VB.OptionButton optA 
         Caption         =   ""法人""
         Height          =   300
         Left            =   150
         TabIndex        =   3
         Top             =   300
         Width           =   900
      End
   End
   Begin FPSpread.vaSpread vaSpread1 
      Height          =   1500
      Left            =   3000
      Top             =   750
      Width           =   2400
      DisplayRowHeaders=   0   'False
      MaxCols         =   1
   End
End
Attribute VB_Name = ""Form1""
";

    static void WriteFrx(string folder)
    {
        Encoding sjis = Sources.ShiftJis;
        MemoryStream frx = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(frx);
        byte[] caption = sjis.GetBytes("氏名");
        writer.Write(caption.Length);
        writer.Write(caption);
        frx.SetLength(0x20);
        frx.Position = 0x20;
        writer.Write((short)2);
        writer.Write((short)0);
        foreach (string item in new[] { "新規", "変更" })
        {
            byte[] bytes = sjis.GetBytes(item);
            writer.Write((short)bytes.Length);
            writer.Write(bytes);
        }
        File.WriteAllBytes(Path.Combine(folder, "Form1.frx"), frx.ToArray());
    }

    [Fact]
    public void ConvertsAFormWithItsFrxToAPageAndStyles()
    {
        string folder = Sources.NewFolder();
        WriteFrx(folder);
        string[] page = Sources.Convert(Sources.Write(folder, "Form1.frm", Form), "Form1");

        Assert.Contains("<title>受注入力</title>", page[0]);
        Assert.Contains("<label id=\"lblName\" name=\"lblName\" >氏名</label>", page[0]);
        Assert.Contains("<option>新規</option>\n<option>変更</option>", page[0]);
        Assert.Contains("<thead>\n<tr>\n<td>&nbsp;</td>\n</tr>\n</thead>\n<tbody>\n<tr>\n<td>\u3000</td>\n</tr>", page[0]);
        Assert.Matches("<fieldset id=\"fraKind\"[^>]*>\\s*<legend>区分</legend>\\s*<div id=\"optA-body\"[^>]*>\\s*<input type=\"radio\" id=\"optA\"[^<]*/>\\s*<label for=\"optA\">法人</label>\\s*</div>\\s*</fieldset>", page[0]);
        Assert.Contains("label#lblName { \n    position: absolute; \n    font-family: \"MS UI Gothic\";\n    font-size: 12pt;\n    font-weight: bold;\n    text-decoration: line-through;\n    top: 20px; \n    left: 10px; \n    height: 20px; \n    width: 100px; \n    color: #FF0000;", page[1]);
        Assert.Contains("background-color: #F0F0F0;", page[1]);
        Assert.True(File.Exists(Path.Combine(folder, "html", "jquery-1.2.6.js")));
        Assert.True(File.Exists(Path.Combine(folder, "html", "ui.tabs.js")));
    }

    [Fact]
    public void Vb6ColoursTurnFromBgrAndTheSystemTableIntoHtmlColours()
    {
        Assert.Equal("#FF8000", PropertyFiles.ColorConfig.GetVb6Color("&H000080FF&"));
        Assert.Equal("#FFFFE1", PropertyFiles.ColorConfig.GetVb6Color("&H80000018&"));
        Assert.Equal("", PropertyFiles.ColorConfig.GetVb6Color(""));
    }

    [Fact]
    public void AHiddenControlStaysInThePageAsAComment()
    {
        string folder = Sources.NewFolder();
        string[] page = Sources.Convert(Sources.Write(folder, "Hidden.frm", @"Begin VB.Form Hidden 
   ClientWidth     =   3000
   Begin VB.TextBox txtSecret 
      Height          =   300
      Text            =   ""secret""
      Visible         =   0   'False
      Width           =   1200
   End
End
"), "Hidden");

        Assert.Contains("<!-- txtSecret Visible: False \n<input type=\"text\" id=\"txtSecret\" name=\"txtSecret\" value=\"secret\" />\n-->", page[0]);
    }

    [Fact]
    public void AControlOnAnotherSsTabTabIsShiftedBackIntoItsTab()
    {
        string folder = Sources.NewFolder();
        string[] page = Sources.Convert(Sources.Write(folder, "Tabs.frm", @"Begin VB.Form Tabs 
   ClientWidth     =   6000
   Begin TabDlg.SSTab SSTab1 
      Height          =   1500
      Index           =   1
      Width           =   3000
      TabCaption(0)   =   ""基本""
      TabCaption(1)   =   ""詳細""
      Tab(1).Control(0)=   ""chkDone""
      Begin VB.CheckBox chkDone 
         Caption         =   ""確認""
         Height          =   300
         Left            =   -74850
         Top             =   450
         Width           =   1200
      End
   End
End
"), "Tabs");

        Assert.Contains("$('#SSTab1_1 > ul').tabs();", page[0]);
        Assert.Contains("<div id=\"SSTab1_1\"", page[0]);
        Assert.Contains("<li><a href=\"#SSTab1_1-tab1\"><span>詳細</span></a></li>", page[0]);
        Assert.Matches("<div id=\"SSTab1_1-tab1\" name=\"SSTab1-tab1\">\\s*<div id=\"chkDone-body\"", page[0]);
        Assert.Contains("div#chkDone-body { \n    position: absolute; \n    top: 30px; \n    left: 10px;", page[1]);
    }
}
