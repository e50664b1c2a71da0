namespace NMEA2000_Configurator
{
    partial class GUI_SES_EV_2K
    {
        private System.ComponentModel.IContainer components = null;

        private Label L_RH_Source;
        private ComboBox CB_RH_Source;
        private Label L_PressureSource;
        private ComboBox CB_PressureSource;
        private GroupBox GB_Temperature;
        private Label L_PressureCal;
        private ComboBox CB_TempSource;
        private Label L_TempSource;
        private TextBox TB_PressureInput;
        private Button B_SendData;
        private Label L_PressureUnit;
        private CheckBox CB_CalPressure;
        private Label LB_FirmwareVersion;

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
            CB_RH_Source = new ComboBox();
            L_RH_Source = new Label();
            L_PressureSource = new Label();
            CB_PressureSource = new ComboBox();
            GB_Temperature = new GroupBox();
            CB_CalPressure = new CheckBox();
            L_PressureUnit = new Label();
            L_TempSource = new Label();
            L_PressureCal = new Label();
            TB_PressureInput = new TextBox();
            CB_TempSource = new ComboBox();
            B_SendData = new Button();
            LB_FirmwareVersion = new Label();
            GB_Temperature.SuspendLayout();
            SuspendLayout();
            // 
            // CB_RH_Source
            // 
            CB_RH_Source.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_RH_Source.FormattingEnabled = true;
            CB_RH_Source.Items.AddRange(new object[] { "Inside", "Outside" });
            CB_RH_Source.Location = new Point(123, 45);
            CB_RH_Source.Name = "CB_RH_Source";
            CB_RH_Source.Size = new Size(168, 23);
            CB_RH_Source.TabIndex = 2;
            // 
            // L_RH_Source
            // 
            L_RH_Source.AutoSize = true;
            L_RH_Source.Location = new Point(5, 48);
            L_RH_Source.Name = "L_RH_Source";
            L_RH_Source.Size = new Size(96, 15);
            L_RH_Source.TabIndex = 3;
            L_RH_Source.Text = "Humidity Source";
            // 
            // L_PressureSource
            // 
            L_PressureSource.AutoSize = true;
            L_PressureSource.Location = new Point(5, 77);
            L_PressureSource.Name = "L_PressureSource";
            L_PressureSource.Size = new Size(90, 15);
            L_PressureSource.TabIndex = 6;
            L_PressureSource.Text = "Pressure Source";
            // 
            // CB_PressureSource
            // 
            CB_PressureSource.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_PressureSource.FormattingEnabled = true;
            CB_PressureSource.Items.AddRange(new object[] { "Atmospheric", "Water", "Steam", "Compressed Air", "Hydraulic", "Filter", "Altimeter Setting", "Oil", "Fuel" });
            CB_PressureSource.Location = new Point(123, 74);
            CB_PressureSource.Name = "CB_PressureSource";
            CB_PressureSource.Size = new Size(168, 23);
            CB_PressureSource.TabIndex = 5;
            // 
            // GB_Temperature
            // 
            GB_Temperature.Controls.Add(LB_FirmwareVersion);
            GB_Temperature.Controls.Add(CB_CalPressure);
            GB_Temperature.Controls.Add(L_PressureUnit);
            GB_Temperature.Controls.Add(L_RH_Source);
            GB_Temperature.Controls.Add(L_TempSource);
            GB_Temperature.Controls.Add(L_PressureCal);
            GB_Temperature.Controls.Add(TB_PressureInput);
            GB_Temperature.Controls.Add(L_PressureSource);
            GB_Temperature.Controls.Add(CB_RH_Source);
            GB_Temperature.Controls.Add(CB_PressureSource);
            GB_Temperature.Controls.Add(CB_TempSource);
            GB_Temperature.Location = new Point(3, 3);
            GB_Temperature.Name = "GB_Temperature";
            GB_Temperature.Size = new Size(297, 174);
            GB_Temperature.TabIndex = 5;
            GB_Temperature.TabStop = false;
            GB_Temperature.Text = "Config";
            // 
            // CB_CalPressure
            // 
            CB_CalPressure.AutoSize = true;
            CB_CalPressure.Location = new Point(6, 103);
            CB_CalPressure.Name = "CB_CalPressure";
            CB_CalPressure.Size = new Size(120, 19);
            CB_CalPressure.TabIndex = 7;
            CB_CalPressure.Text = "Calibrate Pressure";
            CB_CalPressure.UseVisualStyleBackColor = true;
            CB_CalPressure.CheckedChanged += CB_CalPressure_CheckedChanged;
            // 
            // L_PressureUnit
            // 
            L_PressureUnit.AutoSize = true;
            L_PressureUnit.Enabled = false;
            L_PressureUnit.Location = new Point(266, 125);
            L_PressureUnit.Name = "L_PressureUnit";
            L_PressureUnit.Size = new Size(27, 15);
            L_PressureUnit.TabIndex = 8;
            L_PressureUnit.Text = "hPa";
            // 
            // L_TempSource
            // 
            L_TempSource.AutoSize = true;
            L_TempSource.Location = new Point(6, 19);
            L_TempSource.Name = "L_TempSource";
            L_TempSource.Size = new Size(112, 15);
            L_TempSource.TabIndex = 7;
            L_TempSource.Text = "Temperature Source";
            // 
            // L_PressureCal
            // 
            L_PressureCal.AutoSize = true;
            L_PressureCal.Enabled = false;
            L_PressureCal.Location = new Point(6, 125);
            L_PressureCal.Name = "L_PressureCal";
            L_PressureCal.Size = new Size(71, 15);
            L_PressureCal.TabIndex = 7;
            L_PressureCal.Text = "Pressure Cal";
            // 
            // TB_PressureInput
            // 
            TB_PressureInput.Enabled = false;
            TB_PressureInput.Location = new Point(171, 122);
            TB_PressureInput.Name = "TB_PressureInput";
            TB_PressureInput.Size = new Size(90, 23);
            TB_PressureInput.TabIndex = 7;
            // 
            // CB_TempSource
            // 
            CB_TempSource.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_TempSource.FormattingEnabled = true;
            CB_TempSource.Items.AddRange(new object[] { "Sea", "Outside", "Inside", "Engine Room", "Main Cabin", "Live Well", "Bait Well", "Refridgeration", "Heating", "Dew point", "Apparent Wind Chill Temperature", "Theoretical WindChill Temperature", "HeatIndex", "Freezer", "Shaft Seal" });
            CB_TempSource.Location = new Point(124, 16);
            CB_TempSource.Name = "CB_TempSource";
            CB_TempSource.Size = new Size(167, 23);
            CB_TempSource.TabIndex = 5;
            // 
            // B_SendData
            // 
            B_SendData.Location = new Point(3, 183);
            B_SendData.Name = "B_SendData";
            B_SendData.Size = new Size(297, 38);
            B_SendData.TabIndex = 6;
            B_SendData.Text = "Send";
            B_SendData.UseVisualStyleBackColor = true;
            B_SendData.Click += B_SendData_Click;
            // 
            // LB_FirmwareVersion
            // 
            LB_FirmwareVersion.AutoSize = true;
            LB_FirmwareVersion.Location = new Point(204, 156);
            LB_FirmwareVersion.Name = "LB_FirmwareVersion";
            LB_FirmwareVersion.Size = new Size(89, 15);
            LB_FirmwareVersion.TabIndex = 9;
            LB_FirmwareVersion.Text = "Firmware v1.0.0";
            // 
            // GUI_SES_EV_2K
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(B_SendData);
            Controls.Add(GB_Temperature);
            Name = "GUI_SES_EV_2K";
            Size = new Size(525, 448);
            Load += GUI_SES_EV_2K_Load;
            GB_Temperature.ResumeLayout(false);
            GB_Temperature.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
