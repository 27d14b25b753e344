using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PactNet.Results;

namespace PactNet.ResultManager
{
    public partial class frmResultOneConsequence : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox grpOtherConsequence;
        private Label lblLongLead;
        private Label label12;
        private Label lblRedTaggable;
        private Label label11;
        private Label label10;
        private Label lblInjuryArea;
        private Label label7;
        private Label lblDeathArea;
        private GroupBox grpTime;
        private Label lblTimeDispersion;
        private Label label8;
        private Label lblTimeUpperQuan;
        private Label lblTimeLowerQuan;
        private Label lblTimeMin;
        private Label lblTimeMax;
        private Label label13;
        private Label label16;
        private Label lblTimeUnit;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label lblTimeMean;
        private Label label22;
        private Label lblTimeDTRand;
        private Label lblTimeMedian;
        private Label label28;
        private Label label30;
        private GroupBox grpItemgroupCost;
        private Label lblCostDispersion;
        private Label label6;
        private Label lblCostUpperQuan;
        private Label lblCostLowerQuan;
        private Label lblCostMin;
        private Label lblCostMax;
        private Label label5;
        private Label label51;
        private Label lblCostUnit;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label lblCostMean;
        private Label label1;
        private Label lblCostDCRand;
        private Label lblCostMedian;
        private Label label59;
        private Label label57;
        private Label lblNumDamagedAcrossBuilding;
        private Label label34;
        private Label lblDescription;
        private Panel panel1;
        private Label lblEnergy;
        private Label label17;
        private Label lblCarbon;
        private Label label14;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmResultOneConsequence));
            this.grpOtherConsequence = new System.Windows.Forms.GroupBox();
            this.lblLongLead = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblRedTaggable = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblInjuryArea = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDeathArea = new System.Windows.Forms.Label();
            this.grpTime = new System.Windows.Forms.GroupBox();
            this.lblTimeDispersion = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblTimeUpperQuan = new System.Windows.Forms.Label();
            this.lblTimeLowerQuan = new System.Windows.Forms.Label();
            this.lblTimeMin = new System.Windows.Forms.Label();
            this.lblTimeMax = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblTimeUnit = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblTimeMean = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblTimeDTRand = new System.Windows.Forms.Label();
            this.lblTimeMedian = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.grpItemgroupCost = new System.Windows.Forms.GroupBox();
            this.lblCostDispersion = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCostUpperQuan = new System.Windows.Forms.Label();
            this.lblCostLowerQuan = new System.Windows.Forms.Label();
            this.lblCostMin = new System.Windows.Forms.Label();
            this.lblCostMax = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.lblCostUnit = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCostMean = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCostDCRand = new System.Windows.Forms.Label();
            this.lblCostMedian = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.lblNumDamagedAcrossBuilding = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCarbon = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblEnergy = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.grpOtherConsequence.SuspendLayout();
            this.grpTime.SuspendLayout();
            this.grpItemgroupCost.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOtherConsequence
            // 
            this.grpOtherConsequence.Controls.Add(this.lblEnergy);
            this.grpOtherConsequence.Controls.Add(this.label17);
            this.grpOtherConsequence.Controls.Add(this.lblCarbon);
            this.grpOtherConsequence.Controls.Add(this.label14);
            this.grpOtherConsequence.Controls.Add(this.lblLongLead);
            this.grpOtherConsequence.Controls.Add(this.label12);
            this.grpOtherConsequence.Controls.Add(this.lblRedTaggable);
            this.grpOtherConsequence.Controls.Add(this.label11);
            this.grpOtherConsequence.Controls.Add(this.label10);
            this.grpOtherConsequence.Controls.Add(this.lblInjuryArea);
            this.grpOtherConsequence.Controls.Add(this.label7);
            this.grpOtherConsequence.Controls.Add(this.lblDeathArea);
            this.grpOtherConsequence.Location = new System.Drawing.Point(328, 32);
            this.grpOtherConsequence.Name = "grpOtherConsequence";
            this.grpOtherConsequence.Size = new System.Drawing.Size(152, 168);
            this.grpOtherConsequence.TabIndex = 84;
            this.grpOtherConsequence.TabStop = false;
            this.grpOtherConsequence.Text = "Other Consequences";
            // 
            // lblLongLead
            // 
            this.lblLongLead.AutoSize = true;
            this.lblLongLead.Location = new System.Drawing.Point(96, 64);
            this.lblLongLead.Name = "lblLongLead";
            this.lblLongLead.Size = new System.Drawing.Size(21, 13);
            this.lblLongLead.TabIndex = 86;
            this.lblLongLead.Text = "No";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 64);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 13);
            this.label12.TabIndex = 85;
            this.label12.Text = "Long Lead Item";
            // 
            // lblRedTaggable
            // 
            this.lblRedTaggable.AutoSize = true;
            this.lblRedTaggable.Location = new System.Drawing.Point(96, 48);
            this.lblRedTaggable.Name = "lblRedTaggable";
            this.lblRedTaggable.Size = new System.Drawing.Size(13, 13);
            this.lblRedTaggable.TabIndex = 84;
            this.lblRedTaggable.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(86, 13);
            this.label11.TabIndex = 83;
            this.label11.Text = "Unsafe Placard?";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 13);
            this.label10.TabIndex = 81;
            this.label10.Text = "Injury Area";
            // 
            // lblInjuryArea
            // 
            this.lblInjuryArea.AutoSize = true;
            this.lblInjuryArea.Location = new System.Drawing.Point(96, 32);
            this.lblInjuryArea.Name = "lblInjuryArea";
            this.lblInjuryArea.Size = new System.Drawing.Size(13, 13);
            this.lblInjuryArea.TabIndex = 82;
            this.lblInjuryArea.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 79;
            this.label7.Text = "Fatality Area";
            // 
            // lblDeathArea
            // 
            this.lblDeathArea.AutoSize = true;
            this.lblDeathArea.Location = new System.Drawing.Point(96, 16);
            this.lblDeathArea.Name = "lblDeathArea";
            this.lblDeathArea.Size = new System.Drawing.Size(13, 13);
            this.lblDeathArea.TabIndex = 80;
            this.lblDeathArea.Text = "0";
            // 
            // grpTime
            // 
            this.grpTime.Controls.Add(this.lblTimeDispersion);
            this.grpTime.Controls.Add(this.label8);
            this.grpTime.Controls.Add(this.lblTimeUpperQuan);
            this.grpTime.Controls.Add(this.lblTimeLowerQuan);
            this.grpTime.Controls.Add(this.lblTimeMin);
            this.grpTime.Controls.Add(this.lblTimeMax);
            this.grpTime.Controls.Add(this.label13);
            this.grpTime.Controls.Add(this.label16);
            this.grpTime.Controls.Add(this.lblTimeUnit);
            this.grpTime.Controls.Add(this.label18);
            this.grpTime.Controls.Add(this.label19);
            this.grpTime.Controls.Add(this.label20);
            this.grpTime.Controls.Add(this.lblTimeMean);
            this.grpTime.Controls.Add(this.label22);
            this.grpTime.Controls.Add(this.lblTimeDTRand);
            this.grpTime.Controls.Add(this.lblTimeMedian);
            this.grpTime.Controls.Add(this.label28);
            this.grpTime.Controls.Add(this.label30);
            this.grpTime.Location = new System.Drawing.Point(168, 32);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new System.Drawing.Size(160, 168);
            this.grpTime.TabIndex = 83;
            this.grpTime.TabStop = false;
            this.grpTime.Text = "Repair Time Consequence";
            // 
            // lblTimeDispersion
            // 
            this.lblTimeDispersion.AutoSize = true;
            this.lblTimeDispersion.Location = new System.Drawing.Point(88, 80);
            this.lblTimeDispersion.Name = "lblTimeDispersion";
            this.lblTimeDispersion.Size = new System.Drawing.Size(13, 13);
            this.lblTimeDispersion.TabIndex = 78;
            this.lblTimeDispersion.Text = "0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 13);
            this.label8.TabIndex = 76;
            this.label8.Text = "Dispersion";
            // 
            // lblTimeUpperQuan
            // 
            this.lblTimeUpperQuan.AutoSize = true;
            this.lblTimeUpperQuan.Location = new System.Drawing.Point(88, 64);
            this.lblTimeUpperQuan.Name = "lblTimeUpperQuan";
            this.lblTimeUpperQuan.Size = new System.Drawing.Size(13, 13);
            this.lblTimeUpperQuan.TabIndex = 75;
            this.lblTimeUpperQuan.Text = "0";
            // 
            // lblTimeLowerQuan
            // 
            this.lblTimeLowerQuan.AutoSize = true;
            this.lblTimeLowerQuan.Location = new System.Drawing.Point(88, 48);
            this.lblTimeLowerQuan.Name = "lblTimeLowerQuan";
            this.lblTimeLowerQuan.Size = new System.Drawing.Size(13, 13);
            this.lblTimeLowerQuan.TabIndex = 74;
            this.lblTimeLowerQuan.Text = "0";
            // 
            // lblTimeMin
            // 
            this.lblTimeMin.AutoSize = true;
            this.lblTimeMin.Location = new System.Drawing.Point(88, 32);
            this.lblTimeMin.Name = "lblTimeMin";
            this.lblTimeMin.Size = new System.Drawing.Size(13, 13);
            this.lblTimeMin.TabIndex = 73;
            this.lblTimeMin.Text = "0";
            // 
            // lblTimeMax
            // 
            this.lblTimeMax.AutoSize = true;
            this.lblTimeMax.Location = new System.Drawing.Point(88, 16);
            this.lblTimeMax.Name = "lblTimeMax";
            this.lblTimeMax.Size = new System.Drawing.Size(13, 13);
            this.lblTimeMax.TabIndex = 72;
            this.lblTimeMax.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 64);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(68, 13);
            this.label13.TabIndex = 71;
            this.label13.Text = "Upper Quan.";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 152);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(79, 13);
            this.label16.TabIndex = 64;
            this.label16.Text = "Final Time/Unit";
            // 
            // lblTimeUnit
            // 
            this.lblTimeUnit.AutoSize = true;
            this.lblTimeUnit.Location = new System.Drawing.Point(88, 152);
            this.lblTimeUnit.Name = "lblTimeUnit";
            this.lblTimeUnit.Size = new System.Drawing.Size(13, 13);
            this.lblTimeUnit.TabIndex = 68;
            this.lblTimeUnit.Text = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 48);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(68, 13);
            this.label18.TabIndex = 70;
            this.label18.Text = "Lower Quan.";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 32);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(50, 13);
            this.label19.TabIndex = 69;
            this.label19.Text = "Min Time";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 13);
            this.label20.TabIndex = 68;
            this.label20.Text = "Max Time";
            // 
            // lblTimeMean
            // 
            this.lblTimeMean.AutoSize = true;
            this.lblTimeMean.Location = new System.Drawing.Point(88, 104);
            this.lblTimeMean.Name = "lblTimeMean";
            this.lblTimeMean.Size = new System.Drawing.Size(13, 13);
            this.lblTimeMean.TabIndex = 67;
            this.lblTimeMean.Text = "0";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 104);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(60, 13);
            this.label22.TabIndex = 66;
            this.label22.Text = "Mean Time";
            // 
            // lblTimeDTRand
            // 
            this.lblTimeDTRand.AutoSize = true;
            this.lblTimeDTRand.Location = new System.Drawing.Point(88, 136);
            this.lblTimeDTRand.Name = "lblTimeDTRand";
            this.lblTimeDTRand.Size = new System.Drawing.Size(13, 13);
            this.lblTimeDTRand.TabIndex = 65;
            this.lblTimeDTRand.Text = "0";
            // 
            // lblTimeMedian
            // 
            this.lblTimeMedian.AutoSize = true;
            this.lblTimeMedian.Location = new System.Drawing.Point(88, 120);
            this.lblTimeMedian.Name = "lblTimeMedian";
            this.lblTimeMedian.Size = new System.Drawing.Size(13, 13);
            this.lblTimeMedian.TabIndex = 64;
            this.lblTimeMedian.Text = "0";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 136);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(48, 13);
            this.label28.TabIndex = 57;
            this.label28.Text = "DTRand";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 120);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(68, 13);
            this.label30.TabIndex = 56;
            this.label30.Text = "Median Time";
            // 
            // grpItemgroupCost
            // 
            this.grpItemgroupCost.Controls.Add(this.lblCostDispersion);
            this.grpItemgroupCost.Controls.Add(this.label6);
            this.grpItemgroupCost.Controls.Add(this.lblCostUpperQuan);
            this.grpItemgroupCost.Controls.Add(this.lblCostLowerQuan);
            this.grpItemgroupCost.Controls.Add(this.lblCostMin);
            this.grpItemgroupCost.Controls.Add(this.lblCostMax);
            this.grpItemgroupCost.Controls.Add(this.label5);
            this.grpItemgroupCost.Controls.Add(this.label51);
            this.grpItemgroupCost.Controls.Add(this.lblCostUnit);
            this.grpItemgroupCost.Controls.Add(this.label4);
            this.grpItemgroupCost.Controls.Add(this.label3);
            this.grpItemgroupCost.Controls.Add(this.label2);
            this.grpItemgroupCost.Controls.Add(this.lblCostMean);
            this.grpItemgroupCost.Controls.Add(this.label1);
            this.grpItemgroupCost.Controls.Add(this.lblCostDCRand);
            this.grpItemgroupCost.Controls.Add(this.lblCostMedian);
            this.grpItemgroupCost.Controls.Add(this.label59);
            this.grpItemgroupCost.Controls.Add(this.label57);
            this.grpItemgroupCost.Location = new System.Drawing.Point(0, 32);
            this.grpItemgroupCost.Name = "grpItemgroupCost";
            this.grpItemgroupCost.Size = new System.Drawing.Size(160, 168);
            this.grpItemgroupCost.TabIndex = 82;
            this.grpItemgroupCost.TabStop = false;
            this.grpItemgroupCost.Text = "Repair Cost Consequence";
            // 
            // lblCostDispersion
            // 
            this.lblCostDispersion.AutoSize = true;
            this.lblCostDispersion.Location = new System.Drawing.Point(88, 80);
            this.lblCostDispersion.Name = "lblCostDispersion";
            this.lblCostDispersion.Size = new System.Drawing.Size(13, 13);
            this.lblCostDispersion.TabIndex = 77;
            this.lblCostDispersion.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 76;
            this.label6.Text = "Dispersion";
            // 
            // lblCostUpperQuan
            // 
            this.lblCostUpperQuan.AutoSize = true;
            this.lblCostUpperQuan.Location = new System.Drawing.Point(88, 64);
            this.lblCostUpperQuan.Name = "lblCostUpperQuan";
            this.lblCostUpperQuan.Size = new System.Drawing.Size(13, 13);
            this.lblCostUpperQuan.TabIndex = 75;
            this.lblCostUpperQuan.Text = "0";
            // 
            // lblCostLowerQuan
            // 
            this.lblCostLowerQuan.AutoSize = true;
            this.lblCostLowerQuan.Location = new System.Drawing.Point(88, 48);
            this.lblCostLowerQuan.Name = "lblCostLowerQuan";
            this.lblCostLowerQuan.Size = new System.Drawing.Size(13, 13);
            this.lblCostLowerQuan.TabIndex = 74;
            this.lblCostLowerQuan.Text = "0";
            // 
            // lblCostMin
            // 
            this.lblCostMin.AutoSize = true;
            this.lblCostMin.Location = new System.Drawing.Point(88, 32);
            this.lblCostMin.Name = "lblCostMin";
            this.lblCostMin.Size = new System.Drawing.Size(13, 13);
            this.lblCostMin.TabIndex = 73;
            this.lblCostMin.Text = "0";
            // 
            // lblCostMax
            // 
            this.lblCostMax.AutoSize = true;
            this.lblCostMax.Location = new System.Drawing.Point(88, 16);
            this.lblCostMax.Name = "lblCostMax";
            this.lblCostMax.Size = new System.Drawing.Size(13, 13);
            this.lblCostMax.TabIndex = 72;
            this.lblCostMax.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 71;
            this.label5.Text = "Upper Quan.";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(8, 152);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(77, 13);
            this.label51.TabIndex = 64;
            this.label51.Text = "Final Cost/Unit";
            // 
            // lblCostUnit
            // 
            this.lblCostUnit.AutoSize = true;
            this.lblCostUnit.Location = new System.Drawing.Point(88, 152);
            this.lblCostUnit.Name = "lblCostUnit";
            this.lblCostUnit.Size = new System.Drawing.Size(13, 13);
            this.lblCostUnit.TabIndex = 68;
            this.lblCostUnit.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 70;
            this.label4.Text = "Lower Quan.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 69;
            this.label3.Text = "Min Cost";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 68;
            this.label2.Text = "Max Cost";
            // 
            // lblCostMean
            // 
            this.lblCostMean.AutoSize = true;
            this.lblCostMean.Location = new System.Drawing.Point(88, 104);
            this.lblCostMean.Name = "lblCostMean";
            this.lblCostMean.Size = new System.Drawing.Size(13, 13);
            this.lblCostMean.TabIndex = 67;
            this.lblCostMean.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 66;
            this.label1.Text = "Mean Cost";
            // 
            // lblCostDCRand
            // 
            this.lblCostDCRand.AutoSize = true;
            this.lblCostDCRand.Location = new System.Drawing.Point(88, 136);
            this.lblCostDCRand.Name = "lblCostDCRand";
            this.lblCostDCRand.Size = new System.Drawing.Size(13, 13);
            this.lblCostDCRand.TabIndex = 65;
            this.lblCostDCRand.Text = "0";
            // 
            // lblCostMedian
            // 
            this.lblCostMedian.AutoSize = true;
            this.lblCostMedian.Location = new System.Drawing.Point(88, 120);
            this.lblCostMedian.Name = "lblCostMedian";
            this.lblCostMedian.Size = new System.Drawing.Size(13, 13);
            this.lblCostMedian.TabIndex = 64;
            this.lblCostMedian.Text = "0";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(8, 136);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(48, 13);
            this.label59.TabIndex = 57;
            this.label59.Text = "DCRand";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(8, 120);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(66, 13);
            this.label57.TabIndex = 56;
            this.label57.Text = "Median Cost";
            // 
            // lblNumDamagedAcrossBuilding
            // 
            this.lblNumDamagedAcrossBuilding.AutoSize = true;
            this.lblNumDamagedAcrossBuilding.Location = new System.Drawing.Point(144, 8);
            this.lblNumDamagedAcrossBuilding.Name = "lblNumDamagedAcrossBuilding";
            this.lblNumDamagedAcrossBuilding.Size = new System.Drawing.Size(13, 13);
            this.lblNumDamagedAcrossBuilding.TabIndex = 86;
            this.lblNumDamagedAcrossBuilding.Text = "0";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(0, 8);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(138, 13);
            this.label34.TabIndex = 85;
            this.label34.Text = "# Damaged Across Building";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Location = new System.Drawing.Point(0, 0);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(3);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.lblDescription.Size = new System.Drawing.Size(60, 16);
            this.lblDescription.TabIndex = 87;
            this.lblDescription.Text = "Description";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpItemgroupCost);
            this.panel1.Controls.Add(this.grpTime);
            this.panel1.Controls.Add(this.lblNumDamagedAcrossBuilding);
            this.panel1.Controls.Add(this.grpOtherConsequence);
            this.panel1.Controls.Add(this.label34);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(483, 204);
            this.panel1.TabIndex = 88;
            // 
            // lblCarbon
            // 
            this.lblCarbon.AutoSize = true;
            this.lblCarbon.Location = new System.Drawing.Point(96, 80);
            this.lblCarbon.Name = "lblCarbon";
            this.lblCarbon.Size = new System.Drawing.Size(13, 13);
            this.lblCarbon.TabIndex = 88;
            this.lblCarbon.Text = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 80);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(90, 13);
            this.label14.TabIndex = 87;
            this.label14.Text = "Carbon Emissions";
            // 
            // lblEnergy
            // 
            this.lblEnergy.AutoSize = true;
            this.lblEnergy.Location = new System.Drawing.Point(96, 97);
            this.lblEnergy.Name = "lblEnergy";
            this.lblEnergy.Size = new System.Drawing.Size(13, 13);
            this.lblEnergy.TabIndex = 90;
            this.lblEnergy.Text = "0";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 97);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(90, 13);
            this.label17.TabIndex = 89;
            this.label17.Text = "Embodied Energy";
            // 
            // frmResultOneConsequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 220);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblDescription);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmResultOneConsequence";
            this.ShowInTaskbar = false;
            this.Text = "Consequences";
            this.Shown += new System.EventHandler(this.frmResultOneConsequence_Shown);
            this.grpOtherConsequence.ResumeLayout(false);
            this.grpOtherConsequence.PerformLayout();
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            this.grpItemgroupCost.ResumeLayout(false);
            this.grpItemgroupCost.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
