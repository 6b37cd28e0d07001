namespace Sytebex.UI {
    partial class TestChartPage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._comparisonChart1 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlPieChart1 = new Sytebex.UI.Charts.ConcreteCharts.PieChart();
            this.userControlComparisonChart1 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart2 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart3 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart4 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart5 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart6 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart7 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart8 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart9 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart10 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart11 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart12 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart13 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart14 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart15 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart16 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart17 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart18 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart19 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart20 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart21 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart22 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart23 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart24 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart25 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart26 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart27 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart28 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart29 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart30 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart31 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart32 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart33 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart34 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart35 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart36 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart37 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart38 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart39 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart40 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart41 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.userControlComparisonChart42 = new Sytebex.UI.Charts.ConcreteCharts.ComparisonChart();
            this.chartHolder1 = new Sytebex.UI.Charts.ChartHolder();
            this.chartHolder2 = new Sytebex.UI.Charts.ChartHolder();
            this.chartHolder3 = new Sytebex.UI.Charts.ChartHolder();
            this.chartHolder4 = new Sytebex.UI.Charts.ChartHolder();
            this.chartHolder5 = new Sytebex.UI.Charts.ChartHolder();
            this.chartHolder6 = new Sytebex.UI.Charts.ChartHolder();
            this.chartHolder7 = new Sytebex.UI.Charts.ChartHolder();
            this.chartHolder8 = new Sytebex.UI.Charts.ChartHolder();
            this.chartHolder9 = new Sytebex.UI.Charts.ChartHolder();
            this.chartHolder10 = new Sytebex.UI.Charts.ChartHolder();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this._comparisonChart1);
            this.flowLayoutPanel1.Controls.Add(this.userControlPieChart1);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder1);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart1);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart2);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart3);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart4);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart5);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart6);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart7);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart8);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart9);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart10);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart11);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart12);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart13);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart14);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart15);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart16);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart17);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart18);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart19);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart20);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart21);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart22);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart23);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart24);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart25);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart26);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart27);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart28);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart29);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart30);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart31);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart32);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart33);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart34);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart35);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart36);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart37);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart38);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart39);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart40);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart41);
            this.flowLayoutPanel1.Controls.Add(this.userControlComparisonChart42);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder2);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder3);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder4);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder5);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder6);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder7);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder8);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder9);
            this.flowLayoutPanel1.Controls.Add(this.chartHolder10);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(817, 614);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // _comparisonChart1
            // 
            this._comparisonChart1.AllowDrop = true;
            this._comparisonChart1.Location = new System.Drawing.Point(3, 3);
            this._comparisonChart1.Name = "_comparisonChart1";
            this._comparisonChart1.Size = new System.Drawing.Size(400, 300);
            this._comparisonChart1.TabIndex = 0;
            // 
            // userControlPieChart1
            // 
            this.userControlPieChart1.Location = new System.Drawing.Point(409, 3);
            this.userControlPieChart1.Name = "userControlPieChart1";
            this.userControlPieChart1.Size = new System.Drawing.Size(405, 300);
            this.userControlPieChart1.TabIndex = 43;
            // 
            // userControlComparisonChart1
            // 
            this.userControlComparisonChart1.AllowDrop = true;
            this.userControlComparisonChart1.Location = new System.Drawing.Point(409, 309);
            this.userControlComparisonChart1.Name = "userControlComparisonChart1";
            this.userControlComparisonChart1.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart1.TabIndex = 1;
            // 
            // userControlComparisonChart2
            // 
            this.userControlComparisonChart2.AllowDrop = true;
            this.userControlComparisonChart2.Location = new System.Drawing.Point(3, 615);
            this.userControlComparisonChart2.Name = "userControlComparisonChart2";
            this.userControlComparisonChart2.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart2.TabIndex = 2;
            // 
            // userControlComparisonChart3
            // 
            this.userControlComparisonChart3.AllowDrop = true;
            this.userControlComparisonChart3.Location = new System.Drawing.Point(409, 615);
            this.userControlComparisonChart3.Name = "userControlComparisonChart3";
            this.userControlComparisonChart3.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart3.TabIndex = 3;
            // 
            // userControlComparisonChart4
            // 
            this.userControlComparisonChart4.AllowDrop = true;
            this.userControlComparisonChart4.Location = new System.Drawing.Point(3, 921);
            this.userControlComparisonChart4.Name = "userControlComparisonChart4";
            this.userControlComparisonChart4.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart4.TabIndex = 4;
            // 
            // userControlComparisonChart5
            // 
            this.userControlComparisonChart5.AllowDrop = true;
            this.userControlComparisonChart5.Location = new System.Drawing.Point(409, 921);
            this.userControlComparisonChart5.Name = "userControlComparisonChart5";
            this.userControlComparisonChart5.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart5.TabIndex = 5;
            // 
            // userControlComparisonChart6
            // 
            this.userControlComparisonChart6.AllowDrop = true;
            this.userControlComparisonChart6.Location = new System.Drawing.Point(3, 1227);
            this.userControlComparisonChart6.Name = "userControlComparisonChart6";
            this.userControlComparisonChart6.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart6.TabIndex = 6;
            // 
            // userControlComparisonChart7
            // 
            this.userControlComparisonChart7.AllowDrop = true;
            this.userControlComparisonChart7.Location = new System.Drawing.Point(409, 1227);
            this.userControlComparisonChart7.Name = "userControlComparisonChart7";
            this.userControlComparisonChart7.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart7.TabIndex = 7;
            // 
            // userControlComparisonChart8
            // 
            this.userControlComparisonChart8.AllowDrop = true;
            this.userControlComparisonChart8.Location = new System.Drawing.Point(3, 1533);
            this.userControlComparisonChart8.Name = "userControlComparisonChart8";
            this.userControlComparisonChart8.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart8.TabIndex = 8;
            // 
            // userControlComparisonChart9
            // 
            this.userControlComparisonChart9.AllowDrop = true;
            this.userControlComparisonChart9.Location = new System.Drawing.Point(409, 1533);
            this.userControlComparisonChart9.Name = "userControlComparisonChart9";
            this.userControlComparisonChart9.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart9.TabIndex = 9;
            // 
            // userControlComparisonChart10
            // 
            this.userControlComparisonChart10.AllowDrop = true;
            this.userControlComparisonChart10.Location = new System.Drawing.Point(3, 1839);
            this.userControlComparisonChart10.Name = "userControlComparisonChart10";
            this.userControlComparisonChart10.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart10.TabIndex = 10;
            // 
            // userControlComparisonChart11
            // 
            this.userControlComparisonChart11.AllowDrop = true;
            this.userControlComparisonChart11.Location = new System.Drawing.Point(409, 1839);
            this.userControlComparisonChart11.Name = "userControlComparisonChart11";
            this.userControlComparisonChart11.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart11.TabIndex = 11;
            // 
            // userControlComparisonChart12
            // 
            this.userControlComparisonChart12.AllowDrop = true;
            this.userControlComparisonChart12.Location = new System.Drawing.Point(3, 2145);
            this.userControlComparisonChart12.Name = "userControlComparisonChart12";
            this.userControlComparisonChart12.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart12.TabIndex = 12;
            // 
            // userControlComparisonChart13
            // 
            this.userControlComparisonChart13.AllowDrop = true;
            this.userControlComparisonChart13.Location = new System.Drawing.Point(409, 2145);
            this.userControlComparisonChart13.Name = "userControlComparisonChart13";
            this.userControlComparisonChart13.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart13.TabIndex = 13;
            // 
            // userControlComparisonChart14
            // 
            this.userControlComparisonChart14.AllowDrop = true;
            this.userControlComparisonChart14.Location = new System.Drawing.Point(3, 2451);
            this.userControlComparisonChart14.Name = "userControlComparisonChart14";
            this.userControlComparisonChart14.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart14.TabIndex = 14;
            // 
            // userControlComparisonChart15
            // 
            this.userControlComparisonChart15.AllowDrop = true;
            this.userControlComparisonChart15.Location = new System.Drawing.Point(409, 2451);
            this.userControlComparisonChart15.Name = "userControlComparisonChart15";
            this.userControlComparisonChart15.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart15.TabIndex = 15;
            // 
            // userControlComparisonChart16
            // 
            this.userControlComparisonChart16.AllowDrop = true;
            this.userControlComparisonChart16.Location = new System.Drawing.Point(3, 2757);
            this.userControlComparisonChart16.Name = "userControlComparisonChart16";
            this.userControlComparisonChart16.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart16.TabIndex = 16;
            // 
            // userControlComparisonChart17
            // 
            this.userControlComparisonChart17.AllowDrop = true;
            this.userControlComparisonChart17.Location = new System.Drawing.Point(409, 2757);
            this.userControlComparisonChart17.Name = "userControlComparisonChart17";
            this.userControlComparisonChart17.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart17.TabIndex = 17;
            // 
            // userControlComparisonChart18
            // 
            this.userControlComparisonChart18.AllowDrop = true;
            this.userControlComparisonChart18.Location = new System.Drawing.Point(3, 3063);
            this.userControlComparisonChart18.Name = "userControlComparisonChart18";
            this.userControlComparisonChart18.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart18.TabIndex = 18;
            // 
            // userControlComparisonChart19
            // 
            this.userControlComparisonChart19.AllowDrop = true;
            this.userControlComparisonChart19.Location = new System.Drawing.Point(409, 3063);
            this.userControlComparisonChart19.Name = "userControlComparisonChart19";
            this.userControlComparisonChart19.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart19.TabIndex = 19;
            // 
            // userControlComparisonChart20
            // 
            this.userControlComparisonChart20.AllowDrop = true;
            this.userControlComparisonChart20.Location = new System.Drawing.Point(3, 3369);
            this.userControlComparisonChart20.Name = "userControlComparisonChart20";
            this.userControlComparisonChart20.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart20.TabIndex = 20;
            // 
            // userControlComparisonChart21
            // 
            this.userControlComparisonChart21.AllowDrop = true;
            this.userControlComparisonChart21.Location = new System.Drawing.Point(409, 3369);
            this.userControlComparisonChart21.Name = "userControlComparisonChart21";
            this.userControlComparisonChart21.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart21.TabIndex = 21;
            // 
            // userControlComparisonChart22
            // 
            this.userControlComparisonChart22.AllowDrop = true;
            this.userControlComparisonChart22.Location = new System.Drawing.Point(3, 3675);
            this.userControlComparisonChart22.Name = "userControlComparisonChart22";
            this.userControlComparisonChart22.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart22.TabIndex = 22;
            // 
            // userControlComparisonChart23
            // 
            this.userControlComparisonChart23.AllowDrop = true;
            this.userControlComparisonChart23.Location = new System.Drawing.Point(409, 3675);
            this.userControlComparisonChart23.Name = "userControlComparisonChart23";
            this.userControlComparisonChart23.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart23.TabIndex = 23;
            // 
            // userControlComparisonChart24
            // 
            this.userControlComparisonChart24.AllowDrop = true;
            this.userControlComparisonChart24.Location = new System.Drawing.Point(3, 3981);
            this.userControlComparisonChart24.Name = "userControlComparisonChart24";
            this.userControlComparisonChart24.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart24.TabIndex = 24;
            // 
            // userControlComparisonChart25
            // 
            this.userControlComparisonChart25.AllowDrop = true;
            this.userControlComparisonChart25.Location = new System.Drawing.Point(409, 3981);
            this.userControlComparisonChart25.Name = "userControlComparisonChart25";
            this.userControlComparisonChart25.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart25.TabIndex = 25;
            // 
            // userControlComparisonChart26
            // 
            this.userControlComparisonChart26.AllowDrop = true;
            this.userControlComparisonChart26.Location = new System.Drawing.Point(3, 4287);
            this.userControlComparisonChart26.Name = "userControlComparisonChart26";
            this.userControlComparisonChart26.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart26.TabIndex = 26;
            // 
            // userControlComparisonChart27
            // 
            this.userControlComparisonChart27.AllowDrop = true;
            this.userControlComparisonChart27.Location = new System.Drawing.Point(409, 4287);
            this.userControlComparisonChart27.Name = "userControlComparisonChart27";
            this.userControlComparisonChart27.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart27.TabIndex = 27;
            // 
            // userControlComparisonChart28
            // 
            this.userControlComparisonChart28.AllowDrop = true;
            this.userControlComparisonChart28.Location = new System.Drawing.Point(3, 4593);
            this.userControlComparisonChart28.Name = "userControlComparisonChart28";
            this.userControlComparisonChart28.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart28.TabIndex = 28;
            // 
            // userControlComparisonChart29
            // 
            this.userControlComparisonChart29.AllowDrop = true;
            this.userControlComparisonChart29.Location = new System.Drawing.Point(409, 4593);
            this.userControlComparisonChart29.Name = "userControlComparisonChart29";
            this.userControlComparisonChart29.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart29.TabIndex = 29;
            // 
            // userControlComparisonChart30
            // 
            this.userControlComparisonChart30.AllowDrop = true;
            this.userControlComparisonChart30.Location = new System.Drawing.Point(3, 4899);
            this.userControlComparisonChart30.Name = "userControlComparisonChart30";
            this.userControlComparisonChart30.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart30.TabIndex = 30;
            // 
            // userControlComparisonChart31
            // 
            this.userControlComparisonChart31.AllowDrop = true;
            this.userControlComparisonChart31.Location = new System.Drawing.Point(409, 4899);
            this.userControlComparisonChart31.Name = "userControlComparisonChart31";
            this.userControlComparisonChart31.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart31.TabIndex = 31;
            // 
            // userControlComparisonChart32
            // 
            this.userControlComparisonChart32.AllowDrop = true;
            this.userControlComparisonChart32.Location = new System.Drawing.Point(3, 5205);
            this.userControlComparisonChart32.Name = "userControlComparisonChart32";
            this.userControlComparisonChart32.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart32.TabIndex = 32;
            // 
            // userControlComparisonChart33
            // 
            this.userControlComparisonChart33.AllowDrop = true;
            this.userControlComparisonChart33.Location = new System.Drawing.Point(409, 5205);
            this.userControlComparisonChart33.Name = "userControlComparisonChart33";
            this.userControlComparisonChart33.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart33.TabIndex = 33;
            // 
            // userControlComparisonChart34
            // 
            this.userControlComparisonChart34.AllowDrop = true;
            this.userControlComparisonChart34.Location = new System.Drawing.Point(3, 5511);
            this.userControlComparisonChart34.Name = "userControlComparisonChart34";
            this.userControlComparisonChart34.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart34.TabIndex = 34;
            // 
            // userControlComparisonChart35
            // 
            this.userControlComparisonChart35.AllowDrop = true;
            this.userControlComparisonChart35.Location = new System.Drawing.Point(409, 5511);
            this.userControlComparisonChart35.Name = "userControlComparisonChart35";
            this.userControlComparisonChart35.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart35.TabIndex = 35;
            // 
            // userControlComparisonChart36
            // 
            this.userControlComparisonChart36.AllowDrop = true;
            this.userControlComparisonChart36.Location = new System.Drawing.Point(3, 5817);
            this.userControlComparisonChart36.Name = "userControlComparisonChart36";
            this.userControlComparisonChart36.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart36.TabIndex = 36;
            // 
            // userControlComparisonChart37
            // 
            this.userControlComparisonChart37.AllowDrop = true;
            this.userControlComparisonChart37.Location = new System.Drawing.Point(409, 5817);
            this.userControlComparisonChart37.Name = "userControlComparisonChart37";
            this.userControlComparisonChart37.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart37.TabIndex = 37;
            // 
            // userControlComparisonChart38
            // 
            this.userControlComparisonChart38.AllowDrop = true;
            this.userControlComparisonChart38.Location = new System.Drawing.Point(3, 6123);
            this.userControlComparisonChart38.Name = "userControlComparisonChart38";
            this.userControlComparisonChart38.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart38.TabIndex = 38;
            // 
            // userControlComparisonChart39
            // 
            this.userControlComparisonChart39.AllowDrop = true;
            this.userControlComparisonChart39.Location = new System.Drawing.Point(409, 6123);
            this.userControlComparisonChart39.Name = "userControlComparisonChart39";
            this.userControlComparisonChart39.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart39.TabIndex = 39;
            // 
            // userControlComparisonChart40
            // 
            this.userControlComparisonChart40.AllowDrop = true;
            this.userControlComparisonChart40.Location = new System.Drawing.Point(3, 6429);
            this.userControlComparisonChart40.Name = "userControlComparisonChart40";
            this.userControlComparisonChart40.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart40.TabIndex = 40;
            // 
            // userControlComparisonChart41
            // 
            this.userControlComparisonChart41.AllowDrop = true;
            this.userControlComparisonChart41.Location = new System.Drawing.Point(409, 6429);
            this.userControlComparisonChart41.Name = "userControlComparisonChart41";
            this.userControlComparisonChart41.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart41.TabIndex = 41;
            // 
            // userControlComparisonChart42
            // 
            this.userControlComparisonChart42.AllowDrop = true;
            this.userControlComparisonChart42.Location = new System.Drawing.Point(3, 6735);
            this.userControlComparisonChart42.Name = "userControlComparisonChart42";
            this.userControlComparisonChart42.Size = new System.Drawing.Size(400, 300);
            this.userControlComparisonChart42.TabIndex = 42;
            // 
            // chartHolder1
            // 
            this.chartHolder1.Location = new System.Drawing.Point(3, 309);
            this.chartHolder1.Name = "chartHolder1";
            this.chartHolder1.Size = new System.Drawing.Size(400, 300);
            this.chartHolder1.TabIndex = 44;
            // 
            // chartHolder2
            // 
            this.chartHolder2.Location = new System.Drawing.Point(409, 6735);
            this.chartHolder2.Name = "chartHolder2";
            this.chartHolder2.Size = new System.Drawing.Size(400, 300);
            this.chartHolder2.TabIndex = 45;
            // 
            // chartHolder3
            // 
            this.chartHolder3.Location = new System.Drawing.Point(3, 7041);
            this.chartHolder3.Name = "chartHolder3";
            this.chartHolder3.Size = new System.Drawing.Size(400, 300);
            this.chartHolder3.TabIndex = 46;
            // 
            // chartHolder4
            // 
            this.chartHolder4.Location = new System.Drawing.Point(409, 7041);
            this.chartHolder4.Name = "chartHolder4";
            this.chartHolder4.Size = new System.Drawing.Size(400, 300);
            this.chartHolder4.TabIndex = 47;
            // 
            // chartHolder5
            // 
            this.chartHolder5.Location = new System.Drawing.Point(3, 7347);
            this.chartHolder5.Name = "chartHolder5";
            this.chartHolder5.Size = new System.Drawing.Size(400, 300);
            this.chartHolder5.TabIndex = 48;
            // 
            // chartHolder6
            // 
            this.chartHolder6.Location = new System.Drawing.Point(409, 7347);
            this.chartHolder6.Name = "chartHolder6";
            this.chartHolder6.Size = new System.Drawing.Size(400, 300);
            this.chartHolder6.TabIndex = 49;
            // 
            // chartHolder7
            // 
            this.chartHolder7.Location = new System.Drawing.Point(3, 7653);
            this.chartHolder7.Name = "chartHolder7";
            this.chartHolder7.Size = new System.Drawing.Size(400, 300);
            this.chartHolder7.TabIndex = 50;
            // 
            // chartHolder8
            // 
            this.chartHolder8.Location = new System.Drawing.Point(409, 7653);
            this.chartHolder8.Name = "chartHolder8";
            this.chartHolder8.Size = new System.Drawing.Size(400, 300);
            this.chartHolder8.TabIndex = 51;
            // 
            // chartHolder9
            // 
            this.chartHolder9.Location = new System.Drawing.Point(3, 7959);
            this.chartHolder9.Name = "chartHolder9";
            this.chartHolder9.Size = new System.Drawing.Size(400, 300);
            this.chartHolder9.TabIndex = 52;
            // 
            // chartHolder10
            // 
            this.chartHolder10.Location = new System.Drawing.Point(409, 7959);
            this.chartHolder10.Name = "chartHolder10";
            this.chartHolder10.Size = new System.Drawing.Size(400, 300);
            this.chartHolder10.TabIndex = 53;
            // 
            // TestChartPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "TestChartPage";
            this.Size = new System.Drawing.Size(817, 614);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        #endregion

        private Charts.ConcreteCharts.ComparisonChart _comparisonChart1;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart1;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart2;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart3;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart4;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart5;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart6;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart7;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart8;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart9;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart10;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart11;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart12;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart13;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart14;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart15;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart16;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart17;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart18;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart19;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart20;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart21;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart22;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart23;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart24;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart25;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart26;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart27;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart28;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart29;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart30;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart31;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart32;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart33;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart34;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart35;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart36;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart37;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart38;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart39;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart40;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart41;
        private Charts.ConcreteCharts.ComparisonChart userControlComparisonChart42;
        private Charts.ConcreteCharts.PieChart userControlPieChart1;
        private Charts.ChartHolder chartHolder1;
        private Charts.ChartHolder chartHolder2;
        private Charts.ChartHolder chartHolder3;
        private Charts.ChartHolder chartHolder4;
        private Charts.ChartHolder chartHolder5;
        private Charts.ChartHolder chartHolder6;
        private Charts.ChartHolder chartHolder7;
        private Charts.ChartHolder chartHolder8;
        private Charts.ChartHolder chartHolder9;
        private Charts.ChartHolder chartHolder10;
    }
}
