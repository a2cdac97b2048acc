using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace OEUPDTSLS
{
    public partial class OEUpdtSLS : global::System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.Label1 = new System.Windows.Forms.Label();
            this.brancode = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.vochtype = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.vochno = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.vochdate = new System.Windows.Forms.DateTimePicker();
            this.isCancel = new System.Windows.Forms.Label();
            this.ReturnsExist = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.corrcode = new System.Windows.Forms.TextBox();
            this.prtyname = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.telno = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.vatno = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.address = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.refno = new System.Windows.Forms.TextBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.cartcode = new System.Windows.Forms.TextBox();
            this.cartdesc = new System.Windows.Forms.TextBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.cartamnt = new System.Windows.Forms.TextBox();
            this.Label12 = new System.Windows.Forms.Label();
            this.remarks = new System.Windows.Forms.TextBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.locacode = new System.Windows.Forms.TextBox();
            this.Label14 = new System.Windows.Forms.Label();
            this.itemcode = new System.Windows.Forms.TextBox();
            this.itemdesc = new System.Windows.Forms.TextBox();
            this.Label15 = new System.Windows.Forms.Label();
            this.pkngunit = new System.Windows.Forms.TextBox();
            this.Label16 = new System.Windows.Forms.Label();
            this.packsize = new System.Windows.Forms.TextBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.wtpunit = new System.Windows.Forms.TextBox();
            this.Label18 = new System.Windows.Forms.Label();
            this.stockqty = new System.Windows.Forms.TextBox();
            this.Label19 = new System.Windows.Forms.Label();
            this.invdiscp = new System.Windows.Forms.TextBox();
            this.Label20 = new System.Windows.Forms.Label();
            this.invdisca = new System.Windows.Forms.TextBox();
            this.Label21 = new System.Windows.Forms.Label();
            this.tamount = new System.Windows.Forms.TextBox();
            this.Label22 = new System.Windows.Forms.Label();
            this.tdiscamnt = new System.Windows.Forms.TextBox();
            this.Label23 = new System.Windows.Forms.Label();
            this.nnetamnt = new System.Windows.Forms.TextBox();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.DataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdEdt = new System.Windows.Forms.Button();
            this.cmdDel = new System.Windows.Forms.Button();
            this.cmdSav = new System.Windows.Forms.Button();
            this.cmdRev = new System.Windows.Forms.Button();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.cmdCopy = new System.Windows.Forms.Button();
            this.cmdPrev = new System.Windows.Forms.Button();
            this.cmdNext = new System.Windows.Forms.Button();
            this.cmdSwBranch = new System.Windows.Forms.Button();
            this.cmdExt = new System.Windows.Forms.Button();
            this.TabControl1.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(10, 13);
            this.Label1.Name = "Label1";
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Branch";
            // 
            // brancode
            // 
            this.brancode.Location = new System.Drawing.Point(60, 10);
            this.brancode.Name = "brancode";
            this.brancode.ReadOnly = true;
            this.brancode.Size = new System.Drawing.Size(40, 20);
            this.brancode.TabIndex = 1;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(116, 13);
            this.Label2.Name = "Label2";
            this.Label2.TabIndex = 2;
            this.Label2.Text = "Type";
            // 
            // vochtype
            // 
            this.vochtype.Location = new System.Drawing.Point(152, 10);
            this.vochtype.Name = "vochtype";
            this.vochtype.ReadOnly = true;
            this.vochtype.Size = new System.Drawing.Size(50, 20);
            this.vochtype.TabIndex = 3;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(218, 13);
            this.Label3.Name = "Label3";
            this.Label3.TabIndex = 4;
            this.Label3.Text = "Voucher No";
            // 
            // vochno
            // 
            this.vochno.Location = new System.Drawing.Point(296, 10);
            this.vochno.Name = "vochno";
            this.vochno.ReadOnly = true;
            this.vochno.Size = new System.Drawing.Size(100, 20);
            this.vochno.TabIndex = 5;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(412, 13);
            this.Label4.Name = "Label4";
            this.Label4.TabIndex = 6;
            this.Label4.Text = "Date";
            // 
            // vochdate
            // 
            this.vochdate.CustomFormat = "yyyy/MM/dd";
            this.vochdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vochdate.Location = new System.Drawing.Point(448, 10);
            this.vochdate.Name = "vochdate";
            this.vochdate.Size = new System.Drawing.Size(110, 20);
            this.vochdate.TabIndex = 7;
            // 
            // isCancel
            // 
            this.isCancel.AutoSize = true;
            this.isCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.isCancel.ForeColor = System.Drawing.Color.Red;
            this.isCancel.Location = new System.Drawing.Point(594, 12);
            this.isCancel.Name = "isCancel";
            this.isCancel.Size = new System.Drawing.Size(90, 16);
            this.isCancel.TabIndex = 8;
            this.isCancel.Text = "CANCELLED";
            this.isCancel.Visible = false;
            // 
            // ReturnsExist
            // 
            this.ReturnsExist.AutoSize = true;
            this.ReturnsExist.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.ReturnsExist.ForeColor = System.Drawing.Color.Blue;
            this.ReturnsExist.Location = new System.Drawing.Point(704, 12);
            this.ReturnsExist.Name = "ReturnsExist";
            this.ReturnsExist.Size = new System.Drawing.Size(70, 16);
            this.ReturnsExist.TabIndex = 9;
            this.ReturnsExist.Text = "RETURNS";
            this.ReturnsExist.Visible = false;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(10, 41);
            this.Label5.Name = "Label5";
            this.Label5.TabIndex = 10;
            this.Label5.Text = "Party";
            // 
            // corrcode
            // 
            this.corrcode.Location = new System.Drawing.Point(53, 38);
            this.corrcode.Name = "corrcode";
            this.corrcode.Size = new System.Drawing.Size(80, 20);
            this.corrcode.TabIndex = 11;
            // 
            // prtyname
            // 
            this.prtyname.Location = new System.Drawing.Point(137, 38);
            this.prtyname.Name = "prtyname";
            this.prtyname.Size = new System.Drawing.Size(250, 20);
            this.prtyname.TabIndex = 12;
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(403, 41);
            this.Label6.Name = "Label6";
            this.Label6.TabIndex = 13;
            this.Label6.Text = "Tel No";
            // 
            // telno
            // 
            this.telno.Location = new System.Drawing.Point(453, 38);
            this.telno.Name = "telno";
            this.telno.Size = new System.Drawing.Size(120, 20);
            this.telno.TabIndex = 14;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(589, 41);
            this.Label7.Name = "Label7";
            this.Label7.TabIndex = 15;
            this.Label7.Text = "VAT No";
            // 
            // vatno
            // 
            this.vatno.Location = new System.Drawing.Point(639, 38);
            this.vatno.Name = "vatno";
            this.vatno.Size = new System.Drawing.Size(120, 20);
            this.vatno.TabIndex = 16;
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(10, 69);
            this.Label8.Name = "Label8";
            this.Label8.TabIndex = 17;
            this.Label8.Text = "Address";
            // 
            // address
            // 
            this.address.Location = new System.Drawing.Point(67, 66);
            this.address.Name = "address";
            this.address.Size = new System.Drawing.Size(420, 20);
            this.address.TabIndex = 18;
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(503, 69);
            this.Label9.Name = "Label9";
            this.Label9.TabIndex = 19;
            this.Label9.Text = "Ref No";
            // 
            // refno
            // 
            this.refno.Location = new System.Drawing.Point(553, 66);
            this.refno.Name = "refno";
            this.refno.Size = new System.Drawing.Size(120, 20);
            this.refno.TabIndex = 20;
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(10, 97);
            this.Label10.Name = "Label10";
            this.Label10.TabIndex = 21;
            this.Label10.Text = "Cartage";
            // 
            // cartcode
            // 
            this.cartcode.Location = new System.Drawing.Point(67, 94);
            this.cartcode.Name = "cartcode";
            this.cartcode.Size = new System.Drawing.Size(80, 20);
            this.cartcode.TabIndex = 22;
            // 
            // cartdesc
            // 
            this.cartdesc.Location = new System.Drawing.Point(151, 94);
            this.cartdesc.Name = "cartdesc";
            this.cartdesc.ReadOnly = true;
            this.cartdesc.Size = new System.Drawing.Size(200, 20);
            this.cartdesc.TabIndex = 23;
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(367, 97);
            this.Label11.Name = "Label11";
            this.Label11.TabIndex = 24;
            this.Label11.Text = "Cartage Amt";
            // 
            // cartamnt
            // 
            this.cartamnt.Location = new System.Drawing.Point(452, 94);
            this.cartamnt.Name = "cartamnt";
            this.cartamnt.Size = new System.Drawing.Size(80, 20);
            this.cartamnt.TabIndex = 25;
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Location = new System.Drawing.Point(548, 97);
            this.Label12.Name = "Label12";
            this.Label12.TabIndex = 26;
            this.Label12.Text = "Remarks";
            // 
            // remarks
            // 
            this.remarks.Location = new System.Drawing.Point(605, 94);
            this.remarks.Name = "remarks";
            this.remarks.Size = new System.Drawing.Size(250, 20);
            this.remarks.TabIndex = 27;
            // 
            // Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.Location = new System.Drawing.Point(10, 435);
            this.Label13.Name = "Label13";
            this.Label13.TabIndex = 28;
            this.Label13.Text = "Location";
            // 
            // locacode
            // 
            this.locacode.Location = new System.Drawing.Point(74, 432);
            this.locacode.Name = "locacode";
            this.locacode.ReadOnly = true;
            this.locacode.Size = new System.Drawing.Size(50, 20);
            this.locacode.TabIndex = 29;
            // 
            // Label14
            // 
            this.Label14.AutoSize = true;
            this.Label14.Location = new System.Drawing.Point(140, 435);
            this.Label14.Name = "Label14";
            this.Label14.TabIndex = 30;
            this.Label14.Text = "Item";
            // 
            // itemcode
            // 
            this.itemcode.Location = new System.Drawing.Point(176, 432);
            this.itemcode.Name = "itemcode";
            this.itemcode.ReadOnly = true;
            this.itemcode.Size = new System.Drawing.Size(60, 20);
            this.itemcode.TabIndex = 31;
            // 
            // itemdesc
            // 
            this.itemdesc.Location = new System.Drawing.Point(240, 432);
            this.itemdesc.Name = "itemdesc";
            this.itemdesc.ReadOnly = true;
            this.itemdesc.Size = new System.Drawing.Size(200, 20);
            this.itemdesc.TabIndex = 32;
            // 
            // Label15
            // 
            this.Label15.AutoSize = true;
            this.Label15.Location = new System.Drawing.Point(456, 435);
            this.Label15.Name = "Label15";
            this.Label15.TabIndex = 33;
            this.Label15.Text = "Unit";
            // 
            // pkngunit
            // 
            this.pkngunit.Location = new System.Drawing.Point(492, 432);
            this.pkngunit.Name = "pkngunit";
            this.pkngunit.ReadOnly = true;
            this.pkngunit.Size = new System.Drawing.Size(50, 20);
            this.pkngunit.TabIndex = 34;
            // 
            // Label16
            // 
            this.Label16.AutoSize = true;
            this.Label16.Location = new System.Drawing.Point(558, 435);
            this.Label16.Name = "Label16";
            this.Label16.TabIndex = 35;
            this.Label16.Text = "Pack Size";
            // 
            // packsize
            // 
            this.packsize.Location = new System.Drawing.Point(629, 432);
            this.packsize.Name = "packsize";
            this.packsize.ReadOnly = true;
            this.packsize.Size = new System.Drawing.Size(50, 20);
            this.packsize.TabIndex = 36;
            // 
            // Label17
            // 
            this.Label17.AutoSize = true;
            this.Label17.Location = new System.Drawing.Point(695, 435);
            this.Label17.Name = "Label17";
            this.Label17.TabIndex = 37;
            this.Label17.Text = "Unit Wt";
            // 
            // wtpunit
            // 
            this.wtpunit.Location = new System.Drawing.Point(752, 432);
            this.wtpunit.Name = "wtpunit";
            this.wtpunit.ReadOnly = true;
            this.wtpunit.Size = new System.Drawing.Size(50, 20);
            this.wtpunit.TabIndex = 38;
            // 
            // Label18
            // 
            this.Label18.AutoSize = true;
            this.Label18.Location = new System.Drawing.Point(818, 435);
            this.Label18.Name = "Label18";
            this.Label18.TabIndex = 39;
            this.Label18.Text = "Stock";
            // 
            // stockqty
            // 
            this.stockqty.Location = new System.Drawing.Point(861, 432);
            this.stockqty.Name = "stockqty";
            this.stockqty.ReadOnly = true;
            this.stockqty.Size = new System.Drawing.Size(70, 20);
            this.stockqty.TabIndex = 40;
            // 
            // Label19
            // 
            this.Label19.AutoSize = true;
            this.Label19.Location = new System.Drawing.Point(10, 463);
            this.Label19.Name = "Label19";
            this.Label19.TabIndex = 41;
            this.Label19.Text = "Inv Disc %";
            // 
            // invdiscp
            // 
            this.invdiscp.Location = new System.Drawing.Point(88, 460);
            this.invdiscp.Name = "invdiscp";
            this.invdiscp.Size = new System.Drawing.Size(60, 20);
            this.invdiscp.TabIndex = 42;
            // 
            // Label20
            // 
            this.Label20.AutoSize = true;
            this.Label20.Location = new System.Drawing.Point(164, 463);
            this.Label20.Name = "Label20";
            this.Label20.TabIndex = 43;
            this.Label20.Text = "Inv Disc";
            // 
            // invdisca
            // 
            this.invdisca.Location = new System.Drawing.Point(228, 460);
            this.invdisca.Name = "invdisca";
            this.invdisca.Size = new System.Drawing.Size(80, 20);
            this.invdisca.TabIndex = 44;
            // 
            // Label21
            // 
            this.Label21.AutoSize = true;
            this.Label21.Location = new System.Drawing.Point(324, 463);
            this.Label21.Name = "Label21";
            this.Label21.TabIndex = 45;
            this.Label21.Text = "Amount";
            // 
            // tamount
            // 
            this.tamount.Location = new System.Drawing.Point(374, 460);
            this.tamount.Name = "tamount";
            this.tamount.ReadOnly = true;
            this.tamount.Size = new System.Drawing.Size(90, 20);
            this.tamount.TabIndex = 46;
            // 
            // Label22
            // 
            this.Label22.AutoSize = true;
            this.Label22.Location = new System.Drawing.Point(480, 463);
            this.Label22.Name = "Label22";
            this.Label22.TabIndex = 47;
            this.Label22.Text = "Discount";
            // 
            // tdiscamnt
            // 
            this.tdiscamnt.Location = new System.Drawing.Point(544, 460);
            this.tdiscamnt.Name = "tdiscamnt";
            this.tdiscamnt.ReadOnly = true;
            this.tdiscamnt.Size = new System.Drawing.Size(90, 20);
            this.tdiscamnt.TabIndex = 48;
            // 
            // Label23
            // 
            this.Label23.AutoSize = true;
            this.Label23.Location = new System.Drawing.Point(650, 463);
            this.Label23.Name = "Label23";
            this.Label23.TabIndex = 49;
            this.Label23.Text = "Net Amount";
            // 
            // nnetamnt
            // 
            this.nnetamnt.Location = new System.Drawing.Point(728, 460);
            this.nnetamnt.Name = "nnetamnt";
            this.nnetamnt.ReadOnly = true;
            this.nnetamnt.Size = new System.Drawing.Size(100, 20);
            this.nnetamnt.TabIndex = 50;
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Location = new System.Drawing.Point(10, 124);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(980, 300);
            this.TabControl1.TabIndex = 51;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.DataGridView1);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(972, 274);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Items";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // DataGridView1
            // 
            this.DataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView1.Location = new System.Drawing.Point(0, 0);
            this.DataGridView1.Name = "DataGridView1";
            this.DataGridView1.Size = new System.Drawing.Size(972, 274);
            this.DataGridView1.TabIndex = 0;
            this.DataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellClick);
            this.DataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellEndEdit);
            this.DataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridView1_DataError);
            this.DataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.DataGridView1_UserDeletedRow);
            // Mono's DataGridView raises no UserDeletedRow for the Delete key: RowsRemoved hands the removal to the same handler.
            this.DataGridView1.RowsRemoved += (sender, e) => this.DataGridView1_UserDeletedRow(sender, null);
            this.DataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridView1_KeyDown);
            // 
            // txtMessage
            // 
            this.txtMessage.ForeColor = System.Drawing.Color.Red;
            this.txtMessage.Location = new System.Drawing.Point(10, 488);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(980, 20);
            this.txtMessage.TabIndex = 52;
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(10, 520);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(84, 28);
            this.cmdNew.TabIndex = 53;
            this.cmdNew.Text = "&New";
            this.cmdNew.UseVisualStyleBackColor = true;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdEdt
            // 
            this.cmdEdt.Location = new System.Drawing.Point(99, 520);
            this.cmdEdt.Name = "cmdEdt";
            this.cmdEdt.Size = new System.Drawing.Size(84, 28);
            this.cmdEdt.TabIndex = 54;
            this.cmdEdt.Text = "&Edit";
            this.cmdEdt.UseVisualStyleBackColor = true;
            this.cmdEdt.Click += new System.EventHandler(this.cmdEdt_Click);
            // 
            // cmdDel
            // 
            this.cmdDel.Location = new System.Drawing.Point(188, 520);
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.Size = new System.Drawing.Size(84, 28);
            this.cmdDel.TabIndex = 55;
            this.cmdDel.Text = "&Cancel";
            this.cmdDel.UseVisualStyleBackColor = true;
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // cmdSav
            // 
            this.cmdSav.Location = new System.Drawing.Point(277, 520);
            this.cmdSav.Name = "cmdSav";
            this.cmdSav.Size = new System.Drawing.Size(84, 28);
            this.cmdSav.TabIndex = 56;
            this.cmdSav.Text = "&Save";
            this.cmdSav.UseVisualStyleBackColor = true;
            // 
            // cmdRev
            // 
            this.cmdRev.Location = new System.Drawing.Point(366, 520);
            this.cmdRev.Name = "cmdRev";
            this.cmdRev.Size = new System.Drawing.Size(84, 28);
            this.cmdRev.TabIndex = 57;
            this.cmdRev.Text = "&Revert";
            this.cmdRev.UseVisualStyleBackColor = true;
            this.cmdRev.Click += new System.EventHandler(this.cmdRev_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Location = new System.Drawing.Point(455, 520);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(84, 28);
            this.cmdPrint.TabIndex = 58;
            this.cmdPrint.Text = "&Print";
            this.cmdPrint.UseVisualStyleBackColor = true;
            // 
            // cmdCopy
            // 
            this.cmdCopy.Location = new System.Drawing.Point(544, 520);
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new System.Drawing.Size(84, 28);
            this.cmdCopy.TabIndex = 59;
            this.cmdCopy.Text = "C&opy";
            this.cmdCopy.UseVisualStyleBackColor = true;
            // 
            // cmdPrev
            // 
            this.cmdPrev.Location = new System.Drawing.Point(633, 520);
            this.cmdPrev.Name = "cmdPrev";
            this.cmdPrev.Size = new System.Drawing.Size(84, 28);
            this.cmdPrev.TabIndex = 60;
            this.cmdPrev.Text = "<< Pre&v";
            this.cmdPrev.UseVisualStyleBackColor = true;
            this.cmdPrev.Click += new System.EventHandler(this.cmdPrev_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.Location = new System.Drawing.Point(722, 520);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(84, 28);
            this.cmdNext.TabIndex = 61;
            this.cmdNext.Text = "Ne&xt >>";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdSwBranch
            // 
            this.cmdSwBranch.Location = new System.Drawing.Point(811, 520);
            this.cmdSwBranch.Name = "cmdSwBranch";
            this.cmdSwBranch.Size = new System.Drawing.Size(84, 28);
            this.cmdSwBranch.TabIndex = 62;
            this.cmdSwBranch.Text = "Switch &Branch";
            this.cmdSwBranch.UseVisualStyleBackColor = true;
            // 
            // cmdExt
            // 
            this.cmdExt.Location = new System.Drawing.Point(900, 520);
            this.cmdExt.Name = "cmdExt";
            this.cmdExt.Size = new System.Drawing.Size(84, 28);
            this.cmdExt.TabIndex = 63;
            this.cmdExt.Text = "E&xit";
            this.cmdExt.UseVisualStyleBackColor = true;
            this.cmdExt.Click += new System.EventHandler(this.cmdExt_Click);
            // 
            // OEUpdtSLS
            // 
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.brancode);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.vochtype);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.vochno);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.vochdate);
            this.Controls.Add(this.isCancel);
            this.Controls.Add(this.ReturnsExist);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.corrcode);
            this.Controls.Add(this.prtyname);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.telno);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.vatno);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.address);
            this.Controls.Add(this.Label9);
            this.Controls.Add(this.refno);
            this.Controls.Add(this.Label10);
            this.Controls.Add(this.cartcode);
            this.Controls.Add(this.cartdesc);
            this.Controls.Add(this.Label11);
            this.Controls.Add(this.cartamnt);
            this.Controls.Add(this.Label12);
            this.Controls.Add(this.remarks);
            this.Controls.Add(this.Label13);
            this.Controls.Add(this.locacode);
            this.Controls.Add(this.Label14);
            this.Controls.Add(this.itemcode);
            this.Controls.Add(this.itemdesc);
            this.Controls.Add(this.Label15);
            this.Controls.Add(this.pkngunit);
            this.Controls.Add(this.Label16);
            this.Controls.Add(this.packsize);
            this.Controls.Add(this.Label17);
            this.Controls.Add(this.wtpunit);
            this.Controls.Add(this.Label18);
            this.Controls.Add(this.stockqty);
            this.Controls.Add(this.Label19);
            this.Controls.Add(this.invdiscp);
            this.Controls.Add(this.Label20);
            this.Controls.Add(this.invdisca);
            this.Controls.Add(this.Label21);
            this.Controls.Add(this.tamount);
            this.Controls.Add(this.Label22);
            this.Controls.Add(this.tdiscamnt);
            this.Controls.Add(this.Label23);
            this.Controls.Add(this.nnetamnt);
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdEdt);
            this.Controls.Add(this.cmdDel);
            this.Controls.Add(this.cmdSav);
            this.Controls.Add(this.cmdRev);
            this.Controls.Add(this.cmdPrint);
            this.Controls.Add(this.cmdCopy);
            this.Controls.Add(this.cmdPrev);
            this.Controls.Add(this.cmdNext);
            this.Controls.Add(this.cmdSwBranch);
            this.Controls.Add(this.cmdExt);
            this.Name = "OEUpdtSLS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sales";
            this.Load += new System.EventHandler(this.OEUpdtSLS_Load);
            this.TabControl1.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox brancode;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox vochtype;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.TextBox vochno;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.DateTimePicker vochdate;
        internal System.Windows.Forms.Label isCancel;
        internal System.Windows.Forms.Label ReturnsExist;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox corrcode;
        internal System.Windows.Forms.TextBox prtyname;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.TextBox telno;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.TextBox vatno;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.TextBox address;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.TextBox refno;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.TextBox cartcode;
        internal System.Windows.Forms.TextBox cartdesc;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.TextBox cartamnt;
        internal System.Windows.Forms.Label Label12;
        internal System.Windows.Forms.TextBox remarks;
        internal System.Windows.Forms.Label Label13;
        internal System.Windows.Forms.TextBox locacode;
        internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.TextBox itemcode;
        internal System.Windows.Forms.TextBox itemdesc;
        internal System.Windows.Forms.Label Label15;
        internal System.Windows.Forms.TextBox pkngunit;
        internal System.Windows.Forms.Label Label16;
        internal System.Windows.Forms.TextBox packsize;
        internal System.Windows.Forms.Label Label17;
        internal System.Windows.Forms.TextBox wtpunit;
        internal System.Windows.Forms.Label Label18;
        internal System.Windows.Forms.TextBox stockqty;
        internal System.Windows.Forms.Label Label19;
        internal System.Windows.Forms.TextBox invdiscp;
        internal System.Windows.Forms.Label Label20;
        internal System.Windows.Forms.TextBox invdisca;
        internal System.Windows.Forms.Label Label21;
        internal System.Windows.Forms.TextBox tamount;
        internal System.Windows.Forms.Label Label22;
        internal System.Windows.Forms.TextBox tdiscamnt;
        internal System.Windows.Forms.Label Label23;
        internal System.Windows.Forms.TextBox nnetamnt;
        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.DataGridView DataGridView1;
        internal System.Windows.Forms.TextBox txtMessage;
        internal System.Windows.Forms.Button cmdNew;
        internal System.Windows.Forms.Button cmdEdt;
        internal System.Windows.Forms.Button cmdDel;
        internal System.Windows.Forms.Button cmdSav;
        internal System.Windows.Forms.Button cmdRev;
        internal System.Windows.Forms.Button cmdPrint;
        internal System.Windows.Forms.Button cmdCopy;
        internal System.Windows.Forms.Button cmdPrev;
        internal System.Windows.Forms.Button cmdNext;
        internal System.Windows.Forms.Button cmdSwBranch;
        internal System.Windows.Forms.Button cmdExt;

        private void PopulateDataGridView()
        {
            DataGridView1.Rows.Clear();
            SetupGridView1();
            mQuery = "select a.*,b.locadesc,c.itemdesc,c.refitemcode,c.pkngunit ";
            mQuery = mQuery + "from ((ictran a ";
            mQuery = mQuery + "left join icloca b on b.brancode=a.brancode and b.locacode=a.locacode) ";
            mQuery = mQuery + "left join icitems c on c.itemcode=a.itemcode) ";
            mQuery = mQuery + "where a.brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
            mQuery = mQuery + "and a.vochtype='" + Strings.Trim(vochtype.Text).Replace("'", "''") + "' and a.vochno='" + Strings.Trim(vochno.Text).Replace("'", "''") + "' ";
            mQuery = mQuery + "order by a.brancode,a.vochtype,a.vochno,a.tranno ";
            DataTable dtable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
            for (int Count = 0; Count < dtable.Rows.Count; Count++)
            {
                if (!Information.IsDBNull(dtable.Rows[Count]["itemcode"]))
                {
                    string[] row = new[] { Conversions.ToString(checked(Count + 1)), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["locacode"]), 0, dtable.Rows[Count]["locacode"])), "", Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["locadesc"]), " ", dtable.Rows[Count]["locadesc"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["itemcode"]), "", dtable.Rows[Count]["itemcode"])), "", Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["refitemcode"]), " ", dtable.Rows[Count]["refitemcode"])), "", Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["itemdesc"]), " ", dtable.Rows[Count]["itemdesc"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["pkngunit"]), " ", dtable.Rows[Count]["pkngunit"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["qty"]), 0, dtable.Rows[Count]["qty"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["qtyc"]), 0, dtable.Rows[Count]["qtyc"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["qtyp"]), 0, dtable.Rows[Count]["qtyp"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["rate"]), 0, dtable.Rows[Count]["rate"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["amount"]), 0, dtable.Rows[Count]["amount"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["discpct"]), 0, dtable.Rows[Count]["discpct"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["discamnt"]), 0, dtable.Rows[Count]["discamnt"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["staxpct"]), 0, dtable.Rows[Count]["staxpct"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["staxamnt"]), 0, dtable.Rows[Count]["staxamnt"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["netamnt"]), 0, dtable.Rows[Count]["netamnt"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["invdiscp"]), 0, dtable.Rows[Count]["invdiscp"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["invdisca"]), 0, dtable.Rows[Count]["invdisca"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["batchid"]), "", dtable.Rows[Count]["batchid"])) };
                    DataGridView1.Rows.Add(row);
                }
            }
        }

        private void DataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        private void DataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((int)AddMode < 1)
            {
                return;
            }

            Datagridupdate1(e.RowIndex, false, false);
        }

        private void DataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if ((int)AddMode < 1)
            {
                return;
            }

            Datagridupdate1(e.RowIndex, false, true);
        }

        private void DataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)AddMode < 1)
            {
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.F2:
                    {
                        Datagridupdate1(0, true, true);
                        break;
                    }
            }
        }

        private void DataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            RefrTotal();
        }
    }
}
