/*
 * Shows a settings object in a categorized property grid inside a dockable panel, and rescales its
 * numbers between two unit systems. InitGrid attaches the setting and refreshes the grid whenever
 * that setting raises RefreshNotification. Translate and OnTranslate set the panel title and
 * translate the setting. UnitsChanged stores a unit code in units, which every Convert method and
 * both label methods read. When the units switch, it first rescales values through
 * ConvertSettingsValue and then swaps label keys through ModifyPropertyGrid, both on the
 * Settings8960 collection of the application's main form. Mouse wheel turns step the selected
 * property, and closing only hides the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using WeifenLuo.WinFormsUI.Docking;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Instruments.RalneVan
{
  public class SettingPanel : DockContent
  {
    #region Constructors

    protected string strRes = "";
    protected string strKey = "";
    protected Assembly assembly;

    /// <summary>
    /// Chains to the parameterless constructor, so the grid and wheel handlers exist before the
    /// title is set. The title is looked up only when both the resource name and the key are
    /// non-empty.
    /// </summary>
    public SettingPanel(Assembly assmbly, string ressources, string key):this()
    {
      strRes = ressources;
      strKey = key;
      assembly = assmbly;
      if ((this.strRes != "")
          && (this.strKey != ""))
      {
        LVThreadSafe.SetText(this, RaltaLia.Settings.Setting.GetText(
          assmbly, strRes, strKey));
      }
    }

    public SettingPanel()
    {
      InitializeComponent();
      this.MouseWheel += new MouseEventHandler(this.OnMouseWheel);
      this.propertyGrid.MouseWheel += new MouseEventHandler(this.OnMouseWheel);
    }

    #endregion

    #region Members

    /// <summary>
    /// Unit code read by every conversion and label method. Codes 0 and 1 share one branch for most
    /// quantities, while power and its label group 0 with 2. Any other value takes the else
    /// branches.
    /// </summary>
    int units;
    
    #endregion

    #region Methods

    public void InitGrid(RaltaLia.Settings.Setting setting)
    {
      // The handler moves from the setting shown before to the new one, so the grid refreshes
      // once per notification of the setting it shows.
      if (propertyGrid.SelectedObject is RaltaLia.Settings.Setting)
      {
        ((RaltaLia.Settings.Setting)propertyGrid.SelectedObject).RefreshNotification -= new EventHandler(OnRefreshNotification);
      }
      setting.RefreshNotification += new EventHandler(OnRefreshNotification);
      // The setting is translated before it becomes SelectedObject and before the grid is
      // refreshed.
      setting.Translate();
      propertyGrid.SelectedObject = setting;
      RefreshGrid();
    }

    void OnRefreshNotification(object sender, EventArgs e)
    {
      RefreshGrid();
    }

    public void OnTranslate(object paramSender, EventArgs paramEvent)
    {
      this.Translate();
    }
    public int Units { get { return units; } }

    /// <summary>
    /// Applies the same non-empty check as the constructor, then translates the setting only if the
    /// grid currently holds one.
    /// </summary>
    public void Translate()
    {
      if ((this.strRes != "")
          && (this.strKey != ""))
      {
        LVThreadSafe.SetText(this, RaltaLia.Settings.Setting.GetText(
          this.assembly, this.strRes, this.strKey));
      }
      if (propertyGrid.SelectedObject is RaltaLia.Settings.Setting)
      {
        ((RaltaLia.Settings.Setting)propertyGrid.SelectedObject).Translate();
      }
    }
      
    /// <summary>
    /// Acts only when the grid is sorted by category. It climbs from the selected item to the root
    /// and toggles the first top-level item whose label equals category. Any exception, including
    /// one raised when no item is selected, is swallowed and leaves the grid unchanged.
    /// </summary>
    public void ExpandCategory(string category, bool expand)
    {
      GridItem gridItemSelected = this.propertyGrid.SelectedGridItem;
      if ((this.propertyGrid != null) && (this.propertyGrid.SelectedObject != null)
        && ((this.propertyGrid.PropertySort == System.Windows.Forms.PropertySort.Categorized) 
        || (this.propertyGrid.PropertySort == System.Windows.Forms.PropertySort.CategorizedAlphabetical)))
      {
        try
        {
          GridItem parent;
          if (gridItemSelected.Parent != null)
          {
            parent = gridItemSelected.Parent;
          }
          else
          {
            parent = gridItemSelected;
          }

          while (parent.Parent != null)
          {
            parent = parent.Parent;
          }

          foreach (GridItem item in parent.GridItems)
          {
            if (item.Label == category)
            {
              item.Expanded = expand;
              break;
            }
          }
        }
        catch{}
      }
    }

    public void RefreshGrid()
    {
      LVThreadSafe.Refresh(this.propertyGrid);
    }

    /// <summary>
    /// Casts the application's main form, so a main form of another type throws
    /// InvalidCastException. Values are converted before labels are swapped. Each call with
    /// unitSwitch true converts the stored values again, so two calls with the same code apply the
    /// factor twice.
    /// </summary>
    public void UnitsChanged(int unitsType, bool unitSwitch)
    {
      RalneVanModuleForm form = 
        (RalneVanModuleForm)RalneVan.GetApp().MainForm;
      units = unitsType;
      if (unitSwitch)
      {
        ConvertSettingsValue();
        ModifyPropertyGrid();
      }
    }

    /// <summary>
    /// Changes only the NameKey resource key that labels the property. Codes 0 and 1 pick siName,
    /// and any other code picks imperialName.
    /// </summary>
    void ModifyPropertyUnits(string propertyName, 
      string siName, string imperialName)
    {
      RalneVanModuleForm form = 
        (RalneVanModuleForm)RalneVan.GetApp().MainForm;

      if ( (units == 0) || (units == 1))
      {
        form.Settings8960[propertyName].NameKey = siName;
      }
      else
      {
        form.Settings8960[propertyName].NameKey = imperialName; 
      }
    }

    /// <summary>
    /// Same as ModifyPropertyUnits, except that codes 0 and 2 pick siName, matching the grouping in
    /// ConvertPower.
    /// </summary>
    void ModifyPropertyHPUnits(string propertyName, 
      string siName, string imperialName)
    {
      RalneVanModuleForm form = 
        (RalneVanModuleForm)RalneVan.GetApp().MainForm;

      if ( (units == 0) || (units == 2))
      {
        form.Settings8960[propertyName].NameKey = siName;
      }
      else
      {
        form.Settings8960[propertyName].NameKey = imperialName; 
      }
    }

    /// <summary>
    /// Several torque properties share one key pair, so they show the same label. This list and the
    /// one in ConvertSettingsValue name the same properties.
    /// </summary>
    void ModifyPropertyGrid()
    {
      this.ModifyPropertyUnits("CvTco", "SettingCvTCOName", "SettingCvTCOFahrenheitName");
      this.ModifyPropertyUnits("TcTco", "SettingTcTCOName", "SettingTcTCOFahrenheitName");
      this.ModifyPropertyUnits("DVTco", "SettingDVTCOName", "SettingDVTCOFahrenheitName");
      this.ModifyPropertyUnits("DTTco", "SettingDTTCOName", "SettingDTTCOFahrenheitName");      
      this.ModifyPropertyUnits("TscTco", "SettingTscTCOName", "SettingTscTCOFahrenheitName");
      this.ModifyPropertyUnits("DTdTdt", "SettingDTdTdtName", "SettingDTdTdtFahrenheitName");
      this.ModifyPropertyUnits("TscStep1dTdt", "SettingTscStep1dTdtName", "SettingTscStep1dTdtFahrenheitName");
      this.ModifyPropertyUnits("TqTorque2Quad", "SettingTqTorqueName", "SettingTqTorqueLbfName");
      this.ModifyPropertyUnits("TqCTPrimeMoverCW", "SettingTqTorqueName", "SettingTqTorqueLbfName");
      this.ModifyPropertyUnits("TqCTPrimeMoverCCW", "SettingTqTorqueName", "SettingTqTorqueLbfName");
      this.ModifyPropertyUnits("MlFrictionTorque", "SettingMlFrictionTorqueName", "SettingMlFrictionTorqueLbfName");
      this.ModifyPropertyUnits("TsStartTorque", "SettingTsStartTorqueName", "SettingTsStartTorqueLbfName");
      this.ModifyPropertyUnits("TsFinishTorque", "SettingTsFinishTorqueName", "SettingTsFinishTorqueLbfName");
      this.ModifyPropertyUnits("MlInertia", "SettingMlInertiaName", "SettingMlInertiaLbName");
      this.ModifyPropertyUnits("HtInertia", "SettingHtInertiaName", "SettingHtInertiaLbName");
      this.ModifyPropertyUnits("WtInertia", "SettingWtInertiaName", "SettingWtInertiaLbName");
      this.ModifyPropertyUnits("WtAirDensity", "SettingWtAirDensityName", "SettingWtAirDensityLbName");
      this.ModifyPropertyUnits("BiAirDensity", "SettingBiAirDensityName", "SettingBiAirDensityLbName");
      this.ModifyPropertyUnits("WtWindSpeed", "SettingWtWindSpeedName", "SettingWtWindSpeedMphName");
      this.ModifyPropertyUnits("BiWindSpeed", "SettingBiWindSpeedName", "SettingBiWindSpeedMphName");
      this.ModifyPropertyUnits("BiMass", "SettingBiMassName", "SettingBiMassLbName");
      this.ModifyPropertyUnits("BiWheelDiam", "SettingBiWheelDiamName", "SettingBiWheelDiamImpName");
      this.ModifyPropertyUnits("BiArea", "SettingBiAreaName", "SettingBiAreaImpName");
      this.ModifyPropertyHPUnits("BiPowerRider", "SettingBiPowerRiderName", "SettingBiPowerRiderImpName");

    }
    #endregion

    #region Events

    /// <summary>
    /// Cancelling the close keeps the panel object and its grid alive, so the panel can be shown
    /// again with its state intact.
    /// </summary>
    private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      this.Hide();
      e.Cancel = true;
    }

    /// <summary>
    /// Applies only when the selected grid item has a property descriptor and the grid shows a
    /// Setting. The property's type converter must also implement an interface named
    /// IStepConverter.
    /// </summary>
    private void OnMouseWheel(object sender, MouseEventArgs e)
    {
      int scrollValue = 0;
      int mousePosX = 0, mousePosY = 0;
      if (this.IsDisposed == false)
      {
        if (this.propertyGrid.SelectedObject == null)
        {
          return;
        }
        if ((this.propertyGrid.SelectedGridItem.PropertyDescriptor != null)
          && (typeof(RaltaLia.Settings.Setting).IsInstanceOfType(this.propertyGrid.SelectedObject)))
        {
          RaltaLia.Settings.SettingModifier modifier = ((RaltaLia.Settings.Setting)this.propertyGrid.SelectedObject)[this.propertyGrid.SelectedGridItem.PropertyDescriptor.Name];
          if( modifier.TypeConverter.GetInterface("IStepConverter") != null)
          {
            // One wheel notch reports a Delta of 120, so this counts notches. Integer division
            // truncates partial deltas, for example 60 gives 0 and -240 gives -2.
            scrollValue = e.Delta / 120;
            mousePosX = e.X;
            mousePosY = e.Y; 
            if (modifier.ReadOnly == false)
            {
              // True only when Control is the sole modifier key held, because Control+Shift does
              // not compare equal to Keys.Control.
              bool ctrl = (Control.ModifierKeys == Keys.Control);
              ((RaltaLia.Settings.IStepConverter)modifier.Converter).MouseWheel(scrollValue, mousePosX, mousePosY, ctrl, modifier);
              this.RefreshGrid();
            }
          }
        }
      }
    }

    void OnShown(object sender, EventArgs e)
    {
      // Places the splitter between the name and value columns 170 pixels from the left once the
      // panel is first shown.
      this.propertyGrid.SetSpitterTo(170);
    }
    #endregion

    #region Grid Property Convesrion
    enum ConvertTypesEnum
    {
      Torque = 0,
      Temperature,
      Inertia,
      Speed,
      Density,
      Friction,
      DerivatedTemperature,
      Mass,
      Length,
      Area,
      Power
    }

    /// <summary>
    /// Rescales the upper limit, lower limit, current value and default of each listed property in
    /// place, then repaints the grid once at the end.
    /// </summary>
    void ConvertSettingsValue()
    {
      this.ConvertPropertyAttributes("CvTco", ConvertTypesEnum.Temperature);
      this.ConvertPropertyAttributes("TcTco", ConvertTypesEnum.Temperature);
      this.ConvertPropertyAttributes("DVTco", ConvertTypesEnum.Temperature);
      this.ConvertPropertyAttributes("DTTco", ConvertTypesEnum.Temperature);
      this.ConvertPropertyAttributes("DTdTdt", ConvertTypesEnum.DerivatedTemperature);
      this.ConvertPropertyAttributes("TscTco", ConvertTypesEnum.Temperature);
      this.ConvertPropertyAttributes("TscStep1dTdt", ConvertTypesEnum.DerivatedTemperature);
      this.ConvertPropertyAttributes("TqTorque2Quad", ConvertTypesEnum.Torque);
      this.ConvertPropertyAttributes("TqCTPrimeMoverCW", ConvertTypesEnum.Torque);
      this.ConvertPropertyAttributes("TqCTPrimeMoverCCW", ConvertTypesEnum.Torque);
      this.ConvertPropertyAttributes("MlInertia", ConvertTypesEnum.Inertia);
      this.ConvertPropertyAttributes("MlFrictionTorque", ConvertTypesEnum.Torque);
      this.ConvertPropertyAttributes("TsStartTorque", ConvertTypesEnum.Torque);
      this.ConvertPropertyAttributes("TsFinishTorque", ConvertTypesEnum.Torque);
      this.ConvertPropertyAttributes("WtWindSpeed", ConvertTypesEnum.Speed);
      this.ConvertPropertyAttributes("WtAirDensity", ConvertTypesEnum.Density);
      this.ConvertPropertyAttributes("WtInertia", ConvertTypesEnum.Inertia);
      this.ConvertPropertyAttributes("HtInertia", ConvertTypesEnum.Inertia);
      this.ConvertPropertyAttributes("BiMass", ConvertTypesEnum.Mass);
      this.ConvertPropertyAttributes("BiWheelDiam", ConvertTypesEnum.Length);
      this.ConvertPropertyAttributes("BiArea", ConvertTypesEnum.Area);
      this.ConvertPropertyAttributes("BiAirDensity", ConvertTypesEnum.Density);
      this.ConvertPropertyAttributes("BiWindSpeed", ConvertTypesEnum.Speed);
      this.ConvertPropertyAttributes("BiPowerRider", ConvertTypesEnum.Power);
      this.propertyGrid.Refresh();
    }

    /// <summary>
    /// All four numbers pass through the same conversion, so the limits stay consistent with the
    /// value. With units 2 and Temperature, for example, an Up of 100 becomes 212 and a Bottom of 0
    /// becomes 32.
    /// </summary>
    void ConvertPropertyAttributes(string propertyName, ConvertTypesEnum type)
    {
      RalneVanModuleForm form = (RalneVanModuleForm)RalneVan.GetApp().MainForm;

      float UpValue = ConvertToType((float)form.Settings8960[propertyName].Up, type);
      float LowValue = ConvertToType((float)form.Settings8960[propertyName].Bottom, type);
      float actualValue = ConvertToType((float)form.Settings8960[propertyName].Value, type);
      float defaultValue = ConvertToType((float)form.Settings8960[propertyName].DefaultValue, type);


      form.Settings8960[propertyName].Up = UpValue;
      form.Settings8960[propertyName].Bottom = LowValue;
      form.Settings8960[propertyName].Value = actualValue;
      form.Settings8960[propertyName].DefaultValue = defaultValue;

    }
    /// <summary>
    /// Dispatches on the quantity type. A type not matched by any case yields 0.
    /// </summary>
    float ConvertToType(float value, ConvertTypesEnum type)
    {
      float outValue = 0.0f;
      switch (type)
      {
        case ConvertTypesEnum.Torque:
          outValue = this.ConvertTorque(value);
          break;
        case ConvertTypesEnum.Temperature:
          outValue = this.ConvertTemperature(value);
          break;
        case ConvertTypesEnum.Inertia:
          outValue = this.ConvertInertia(value);
          break;
        case ConvertTypesEnum.Speed:
          outValue = this.ConvertSpeed(value);
          break;
        case ConvertTypesEnum.Density:
          outValue = this.ConvertDensity(value);
          break;
        case ConvertTypesEnum.Friction:
          outValue = this.ConvertFriction(value);
          break;
        case ConvertTypesEnum.DerivatedTemperature:
          outValue = this.ConvertDerivatedTemperature(value);
          break;
        case ConvertTypesEnum.Mass:
          outValue = this.ConvertMass(value);
          break;
        case ConvertTypesEnum.Length:
          outValue = this.ConvertLength(value);
          break; 
        case ConvertTypesEnum.Area:
          outValue = this.ConvertArea(value);
          break; 
        case ConvertTypesEnum.Power:
          outValue = this.ConvertPower(value);
          break;
      }

      return outValue;
    }
    #endregion 
  
    #region Conversion Equations to English Units
    float ConvertTorque(float value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.##}", value / 8.85f));
      } 
      // else English Unit
      return (float)Convert.ToDouble(String.Format("{0:0.##}", value * 8.85f));
    }

    /// <summary>
    /// With units 0 or 1 the value 212 gives (212 - 32) / 1.8 = 100. With other codes 100 gives 100
    /// * 1.8 + 32 = 212.
    /// </summary>
    float ConvertTemperature(float value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.##}", (value - 32.0f) / 1.8f));
      }
      // else English Unit
      return (float)Convert.ToDouble(String.Format("{0:0.##}", (value * 1.8f) + 32f));
      
    }

    /// <summary>
    /// Scales by 1.8 with no 32 offset, because this quantity is a rate of change rather than an
    /// absolute reading. It takes a double, so float arguments widen implicitly.
    /// </summary>
    float ConvertDerivatedTemperature(double value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.##}", value / 1.8f));
      }
      // else English Unit
      return (float)Convert.ToDouble(String.Format("{0:0.##}",value * 1.8f));
      
    }

    /// <summary>
    /// Rounds to three decimals. For example, 1 / 23.73036 = 0.04214 gives 0.042 for units 0 or 1.
    /// </summary>
    float ConvertInertia(float value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.###}", value / 23.73036f));
      }
      // English Unit
       return (float)Convert.ToDouble(String.Format("{0:0.###}", value * 23.73036f));
    }

    /// <summary>
    /// Rounds to one decimal. For example, 10 / 2.2369363 = 4.470 gives 4.5.
    /// </summary>
    float ConvertSpeed(float value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.#}", value / 2.2369363f));
      }
      return (float)Convert.ToDouble(String.Format("{0:0.#}", value * 2.2369363f));
    }

    float ConvertDensity(float value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.##}", value / 0.062428f));
      }
      return (float)Convert.ToDouble(String.Format("{0:0.##}", value * 0.062428f));
    }

    /// <summary>
    /// Rounds to four decimals, more than the other converters.
    /// </summary>
    float ConvertFriction(float value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.####}", value / 0.22480895f));
      }
      return (float)Convert.ToDouble(String.Format("{0:0.####}", value = value * 0.22480895f));
    }

    float ConvertMass(float value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.##}", value / 2.2046225f));
      }
      return (float)Convert.ToDouble(String.Format("{0:0.##}", value * 2.2046225f));
    }

    /// <summary>
    /// For units 0 or 1, 26 / 39.37008 * 1000 gives 660.4. With other codes, 660.4 * 39.37008 /
    /// 1000 gives 26 again.
    /// </summary>
    float ConvertLength(float value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.##}", (value / 39.37008f) * 1000f));
      }
      return (float)Convert.ToDouble(String.Format("{0:0.##}", (value * 39.37008f) / 1000f));
    }

    /// <summary>
    /// Multiplies or divides by 12² and 39.37008² as the units require. For units 0 or 1, 1 * 144 /
    /// 1550.0031 = 0.0929 rounds to 0.09. With other codes, 0.5 / 144 * 1550.0031 = 5.38.
    /// </summary>
    float ConvertArea(float value)
    {
      if ((units == 0) || (units == 1))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.##}", (value * 12f * 12f /
          39.37008f / 39.37008f)));
      }
      return (float)Convert.ToDouble(String.Format("{0:0.##}", (value / 12f / 12f
        * 39.37008f * 39.37008f)));
    }

    /// <summary>
    /// The grouping is reversed here: codes 0 and 2 multiply, so 1 becomes 745.7, and any other
    /// code divides, so 745.7 becomes 1.
    /// </summary>
    float ConvertPower(float value)
    {
      if ((units == 0) || (units == 2))
      {
        return (float)Convert.ToDouble(String.Format("{0:0.##}", (value * 745.7f)));
      }
      return (float)Convert.ToDouble(String.Format("{0:0.##}", (value / 745.7f)));
    }

    #endregion
    #region ComponentModel

    private System.ComponentModel.IContainer components;
    private RaltaLia.Windows.Forms.LVPropertyGrid propertyGrid;

    /// <summary>
    /// Disposes designer-created components only on an explicit dispose, then lets the docking base
    /// class release the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the categorized grid with its toolbar hidden and anchored on all four sides so it
    /// resizes with the panel. It also wires the Closing and Shown handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.propertyGrid = new RaltaLia.Windows.Forms.LVPropertyGrid();
      this.SuspendLayout();
      // 
      // propertyGrid
      // 
      this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right))); 
       this.propertyGrid.Location = new System.Drawing.Point(1, 1);
      this.propertyGrid.Name = "propertyGrid";
      this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
      this.propertyGrid.Size = new System.Drawing.Size(290, 264);
      this.propertyGrid.TabIndex = 0;
      this.propertyGrid.ToolbarVisible = false;
      // 
      // SettingPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(292, 266);
      this.Controls.Add(this.propertyGrid);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, 
        System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "SettingPanel";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
      this.Shown += new EventHandler(this.OnShown);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
