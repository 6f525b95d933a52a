/*
 * Exposes one simulated gear object as a set of attributed properties, each tagged with a
 * DisplayName and, except Name, a cID attribute, so that a property-driven view can read and edit
 * it. Getters read straight from the wrapped gear's fields and fall back to null, false or a
 * placeholder when there is no gear or the feature is not supported. Most setters run a fixed
 * sequence. They store the value in the gear through a change-detecting SetPropertyValue overload,
 * and only on a real change do they send it to the simulator with Simulator_SetValue, keyed by the
 * gear's Number, and then raise the property-changed callback. The Visible and Name setters skip
 * both the change check and the simulator.
 */
namespace ProbitBench.SimulatorFramework
{
  using System.ComponentModel;
  using SupportLibrary.Numbers; //use Clip extension for numbers

  using PelvoLia.DataGridView; //for cID
  using ProbitConstants.Probit.GearsDefines;

  public partial class cGearPropertyAccessClass
  {
    #region public constructors

    /// <summary>
    /// Stores the gear exactly as given. A null gear is accepted: every property then reports its
    /// fallback value and ignores writes.
    /// </summary>
    public cGearPropertyAccessClass(cGear gear)
    {
      this.m_gear = gear;
    }

    /// <summary>
    /// Public field holding the wrapped gear. Every accessor reads it again on each call, so
    /// assigning another gear here retargets all properties with no further setup.
    /// </summary>
    public cGear m_gear;

    #endregion //public constructors

    #region public properties

    /// <summary>
    /// Optional listener raised after an accepted edit. It may stay null, in which case edits still
    /// reach the gear and the simulator but no one is notified.
    /// </summary>
    public System.EventHandler m_property_changed_callback;

    /// <summary>
    /// Raises the callback with this wrapper as the sender and null event arguments, so handlers
    /// must not dereference the arguments.
    /// </summary>
    private void Invalidate()
    {
      if (this.m_property_changed_callback != null)
      {
        this.m_property_changed_callback(this, null);
      }
    }

    #endregion //public properties  
      
    #region local helper

    #region local helper for direct access to the cObject

      /// <summary>
      /// Stores a nullable uint into the referenced field after bounding it with the Clip
      /// extension, called with max first and min second. It returns true only when the stored
      /// value actually changes. A null new value skips bounding and is stored as null.
      /// </summary>
      private bool SetPropertyValue(ref uint? target, uint? new_value, uint min, uint max)
      {
        if (new_value != null)
        {
          new_value = new_value.Value.Clip(max, min);
        }
        // This is a lifted nullable comparison. Null against null counts as equal and returns
        // false, while null against any value counts as a change, so clearing a field is reported.
        if (target != new_value)
        {
          target = new_value;
          return true;
        }
        return false;        
      }

      /// <summary>
      /// Same contract as the uint overload, for nullable ushort fields: a non-null value is
      /// bounded with Clip(max, min), then written, and true is returned only on a change.
      /// </summary>
      private bool SetPropertyValue(ref ushort? target, ushort? new_value, ushort min, ushort max)
      {
        if (new_value != null)
        {
          new_value = new_value.Value.Clip(max, min);
        }
        if (target != new_value)
        {
          target = new_value;
          return true;
        }
        return false;        
      }

      /// <summary>
      /// Byte variant of the same clip-then-compare contract. Callers use the returned flag to
      /// decide whether to notify anyone.
      /// </summary>
      private bool SetPropertyValue(ref byte? target, byte? new_value, byte min, byte max)
      {
        if (new_value != null)
        {
          new_value = new_value.Value.Clip(max, min);
        }
        if (target != new_value)
        {
          target = new_value;
          return true;
        }
        return false;        
      }

      /// <summary>
      /// Byte variant that lets the listed values bypass clipping. For example, with special_cases
      /// {255}, a value of 255 is stored as is, while any other value is bounded by Clip(max, min).
      /// special_cases must be non-null whenever new_value has a value, because its Length is read.
      /// An empty array means every value is clipped.
      /// </summary>
      private bool SetPropertyValue(ref byte? target, byte? new_value, byte min, byte max, byte[] special_cases)
      {
        if (new_value != null)
        {
          bool SpecialCase = false;
          // The loop stops at the first match, so duplicate entries in special_cases change
          // nothing.
          for(int i = 0; i < special_cases.Length && SpecialCase == false; i++)
          {
            if(new_value.Value == special_cases[i])
            {
              SpecialCase = true;
            }
          }
          // Only a value found in the list escapes clipping; everything else goes through the same
          // Clip call as the plain byte overload.
          if(SpecialCase == false)
          {
          new_value = new_value.Value.Clip(max, min);
          }
        }
        if (target != new_value)
        {
          target = new_value;
          return true;
        }
        return false;        
      }

      /// <summary>
      /// Boolean fields have no range, so this overload only writes and reports whether the value
      /// differed. Passing null clears the field and counts as a change unless the field was
      /// already null.
      /// </summary>
      private bool SetPropertyValue(ref bool? target, bool? new_value)
      {
        if (target != new_value)
        {
          target = new_value;
          return true;
        }
        return false;        
      }

      #endregion //local helper for direct access to the cObject
      #endregion //local helper

    /// <summary>
    /// Visible carries a numeric cID rather than a type-based one, and it talks only to the gear
    /// object, never to the simulator.
    /// </summary>
    [cID(0)]
    [DisplayName("Visible")]
    public bool Visible
    {
      get
      {
        // Without a gear this reads as false, never null, because the property is a plain bool.
        return m_gear != null && m_gear.Visible;
      }
      set
      {
        // There is no SetPropertyValue check here, so every assignment writes to the gear and
        // fires the callback, even when the value is unchanged.
        if (m_gear != null)
        {
          m_gear.Visible = value;
          this.Invalidate(); //cobject callback
        }
      }
    }

    /// <summary>
    /// Name has no cID attribute and is identified only by its display name.
    /// </summary>
    [DisplayName("Name")]
    public string Name
    {
      get
      {
        if (m_gear != null)
        {
          return m_gear.Name;
        }
        // Placeholder text shown when no gear is wrapped.
        return "n.a.";
      }
      set
      {
        if (this.m_gear != null)
        {
            // A null name is ignored: the gear keeps its old name and no callback fires. An empty
            // string passes this check and is stored.
            if(value != null)
            {
                m_gear.Name = value;
                this.Invalidate(); //cobject callback
            }
          
        }
      }
    }

    /// <summary>
    /// The cID names the same type whose instance the setter sends to the simulator, which pairs
    /// this property with its simulator value.
    /// </summary>
    [cID(typeof(cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_STACK_ENABLED))]
    [DisplayName("Gear stack enabled")]
    public bool? GearStackEnabled
    {
      get
      {
        if (m_gear != null)
        {
          // Returns the raw nullable field, so an unset flag shows as null rather than false.
          return m_gear.m_gear_stack_enabled;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
          // Only a real change goes on. Setting the same value twice sends nothing to the
          // simulator and fires no callback.
          if (this.SetPropertyValue(ref m_gear.m_gear_stack_enabled, value))
          {
                // result is handed to Simulator_SetValue by ref but is not inspected afterwards,
                // so its outcome neither rolls back the stored field nor stops the callback.
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                // The simulator value type takes a plain bool, so a null in the field is sent as
                // false. For example, setting null after true clears the field locally and tells
                // the simulator false.
                if (m_gear.m_gear_stack_enabled != null && m_gear.m_gear_stack_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // The order is field first, simulator second, callback last. Listeners that read
                // the property again see the new value, and the simulator has been told before
                // they run.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_STACK_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }

    [cID(typeof(cGearDataEnums.c101_102__GENERAL.cInternal.DALI_BUS_CONNECTED))]
    [DisplayName("DALI bus connected")]
    public bool? DALIBusConnected
    {
      get
      {
        if (m_gear != null)
        {
          // Null here means either that there is no gear or that the flag itself was never set;
          // callers cannot tell the two apart.
          return m_gear.m_dali_bus_connected;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
          // Passes the gear's own field by ref, so the write lands directly in the gear object
          // rather than in a copy held by this wrapper.
          if (this.SetPropertyValue(ref m_gear.m_dali_bus_connected, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                // Reads the field after the write rather than the incoming value, so the simulator
                // always receives what the gear now holds.
                if (m_gear.m_dali_bus_connected != null && m_gear.m_dali_bus_connected == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // The sent value goes to the entry addressed by m_gear.Number together with the
                // DALI_BUS_CONNECTED type.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__GENERAL.cInternal.DALI_BUS_CONNECTED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }

    [cID(typeof(cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_APPLICATION_ENABLED))]
    [DisplayName("Gear application enabled")]
    public bool? GearApplicationEnabled
    {
      get
      {
        if (m_gear != null)
        {
          return m_gear.m_gear_application_enabled;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
          // Same change-gated sequence as the other general flags: store, then simulator, then
          // callback, and nothing at all when the value is unchanged.
          if (this.SetPropertyValue(ref m_gear.m_gear_application_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_gear_application_enabled != null && m_gear.m_gear_application_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // The GEAR_APPLICATION_ENABLED instance carries the value as computed just above,
                // so true goes out only when the field holds true.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_APPLICATION_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }

    [cID(typeof(cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_MAINS_CONNECTED))]
    [DisplayName("Gear mains connected")]
    public bool? GearMainsConnected
    {
      get
      {
        if (m_gear != null)
        {
          return m_gear.m_gear_mains_connected;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
          // A null assignment after false counts as a change here, because null and false compare
          // unequal. The simulator then receives false again and the callback fires.
          if (this.SetPropertyValue(ref m_gear.m_gear_mains_connected, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_gear_mains_connected != null && m_gear.m_gear_mains_connected == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // Sends the mains flag to the simulator under this gear's Number.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_MAINS_CONNECTED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }

    [cID(typeof(cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_POWERED))]
    [DisplayName("Gear powered")]
    public bool? GearPowered
    {
      get
      {
        if (m_gear != null)
        {
          return m_gear.m_gear_powered;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
          // Storing the powered flag happens before the simulator call, so the gear object keeps
          // the new value even if the call reports a problem through result.
          if (this.SetPropertyValue(ref m_gear.m_gear_powered, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_gear_powered != null && m_gear.m_gear_powered == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // Sends the powered flag as a GEAR_POWERED value built from the stored field.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_POWERED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }
   
    // DEVICE TYPE 201

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_201_ENABLED))]
    [DisplayName("201 device type (flourescent) stack enabled")]
    public bool? DeviceTypeStackEnabled201
    {
      // There are three outcomes: null without a gear, false when the gear lacks device type 201
      // support, and otherwise the stored nullable flag, which may itself be null.
      get
      {
        if (m_gear != null)
        {
            if (m_gear.DT201Supported)
            {
          return m_gear.m_201.m_device_type_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            // When device type 201 is unsupported, writes are dropped without notice: the field,
            // the simulator and the callback are all left untouched.
            if (m_gear.DT201Supported)
            {
          if (this.SetPropertyValue(ref m_gear.m_201.m_device_type_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_201.m_device_type_enabled != null && m_gear.m_201.m_device_type_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // Only reached for a supported device type and a changed value.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_201_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }
    }

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_201_APPLICATION_ENABLED))]
    [DisplayName("201 device type (flourescent) application enabled")]
    public bool? DeviceTypeApplicationEnabled201
    {
      get
      {
        if (m_gear != null)
        {
            // Support is checked on every read, so a gear that gains or loses device type 201
            // support changes what this property shows without any other call.
            if (m_gear.DT201Supported)
            {
          return m_gear.m_201.m_device_type_application_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DT201Supported)
            {
          // The application flag is stored in the same m_201 sub-object as the stack flag, but in
          // its own field.
          if (this.SetPropertyValue(ref m_gear.m_201.m_device_type_application_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_201.m_device_type_application_enabled != null && m_gear.m_201.m_device_type_application_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_201_APPLICATION_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
        }
    }

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_201_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("201 device type (flourescent) dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled201
    {
      get
      {
        if (m_gear != null)
        {
            // The condition is the reverse of the other 201 properties: this flag is live only
            // when the gear offers the dummy-response feature and does not support device type
            // 201. For example, with DummyResponseFeatureSupported true and DT201Supported false,
            // the m_201 flag is returned; if DT201Supported becomes true, the getter returns
            // false.
            if (m_gear.DummyResponseFeatureSupported && !m_gear.DT201Supported)
            {
          return m_gear.m_201.m_device_type_dummy_response_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            // The setter uses the same reversed condition as the getter, so reads and writes are
            // active in exactly the same situations.
            if (m_gear.DummyResponseFeatureSupported && !m_gear.DT201Supported)
            {
          if (this.SetPropertyValue(ref m_gear.m_201.m_device_type_dummy_response_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_201.m_device_type_dummy_response_enabled != null && m_gear.m_201.m_device_type_dummy_response_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // Reports the dummy-response state for device type 201 to the simulator once the
                // stored value has changed.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_201_DUMMY_RESPONSE_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }
    }
    // DEVICE TYPE 202

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_202_ENABLED))]
    [DisplayName("202 device type (emergency) stack enabled")]
    public bool? DeviceTypeStackEnabled202
    {
      get
      {
        if (m_gear != null)
        {
            // Same three-way read for device type 202: null without a gear, false when
            // unsupported, else the m_202 flag.
            if (m_gear.DT202Supported)
            {
                return m_gear.m_202.m_device_type_enabled;
            }
            return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DT202Supported)
            {
          // Writes go into m_202 only when device type 202 is supported.
          if (this.SetPropertyValue(ref m_gear.m_202.m_device_type_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_202.m_device_type_enabled != null && m_gear.m_202.m_device_type_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // Sends the 202 stack flag built from the stored field.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_202_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
        }
    }
   
    [DisplayName("202 device type (emergency) application enabled")]
    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_202_APPLICATION_ENABLED))]
    public bool? DeviceTypeApplicationEnabled202
    {
      get
      {
        if (m_gear != null)
        {
            // Reads the application flag kept in m_202.
            if (m_gear.DT202Supported)
            {
          return m_gear.m_202.m_device_type_application_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DT202Supported)
            {
          // Unchanged values stop here, so repeated grid edits with the same value cause no
          // simulator traffic.
          if (this.SetPropertyValue(ref m_gear.m_202.m_device_type_application_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_202.m_device_type_application_enabled != null && m_gear.m_202.m_device_type_application_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_202_APPLICATION_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
        }
    }

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_202_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("202 device type (emergency) dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled202
    {
      get
      {
        if (m_gear != null)
        {
            // Live only when dummy response is offered and device type 202 is not supported;
            // otherwise it reads as false.
            if (m_gear.DummyResponseFeatureSupported && !m_gear.DT202Supported)
            {
          return m_gear.m_202.m_device_type_dummy_response_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DummyResponseFeatureSupported && !m_gear.DT202Supported)
            {
          // Stored in m_202 alongside the other 202 flags.
          if (this.SetPropertyValue(ref m_gear.m_202.m_device_type_dummy_response_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_202.m_device_type_dummy_response_enabled != null && m_gear.m_202.m_device_type_dummy_response_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_202_DUMMY_RESPONSE_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }
    }
   
    // DEVICE TYPE 203

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_203_ENABLED))]
    [DisplayName("203 device type stack enabled")]
    public bool? DeviceTypeStackEnabled203
    {
      get
      {
        if (m_gear != null)
        {
            // Device type 203 follows the same pattern: a gear without 203 support reads false and
            // ignores edits.
            if (m_gear.DT203Supported)
            {
          return m_gear.m_203.m_device_type_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DT203Supported)
            {
          // The change check guards both the simulator call and the callback.
          if (this.SetPropertyValue(ref m_gear.m_203.m_device_type_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_203.m_device_type_enabled != null && m_gear.m_203.m_device_type_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_203_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }
    }

    [DisplayName("203 device type application enabled")]
    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_203_APPLICATION_ENABLED))]
    public bool? DeviceTypeApplicationEnabled203
    {
      get
      {
        if (m_gear != null)
        {
            if (m_gear.DT203Supported)
            {
          // Reads the 203 application flag, which may be null if never set.
          return m_gear.m_203.m_device_type_application_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DT203Supported)
            {
          if (this.SetPropertyValue(ref m_gear.m_203.m_device_type_application_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_203.m_device_type_application_enabled != null && m_gear.m_203.m_device_type_application_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // Sends the 203 application flag under the gear's Number.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_203_APPLICATION_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }
    }

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_203_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("203 device type dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled203
    {
      get
      {
        if (m_gear != null)
        {
            // Reversed condition again: the dummy-response flag for 203 is used only when the
            // feature exists and 203 itself is unsupported.
            if (m_gear.DummyResponseFeatureSupported && !m_gear.DT203Supported)
            {

          return m_gear.m_203.m_device_type_dummy_response_enabled;
            }
            return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DummyResponseFeatureSupported && !m_gear.DT203Supported)
            {
          if (this.SetPropertyValue(ref m_gear.m_203.m_device_type_dummy_response_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_203.m_device_type_dummy_response_enabled != null && m_gear.m_203.m_device_type_dummy_response_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // Sends the 203 dummy-response flag, with null mapped to false.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_203_DUMMY_RESPONSE_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }
    }
    // DEVICE TYPE 204

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_204_ENABLED))]
    [DisplayName("204 device type stack enabled")]
    public bool? DeviceTypeStackEnabled204
    {
      get
      {
        if (m_gear != null)
        {
            // Device type 204 stack flag, read from m_204 only when 204 is supported.
            if (m_gear.DT204Supported)
            {
          return m_gear.m_204.m_device_type_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DT204Supported)
            {
          // Unsupported 204 gear ignores the write entirely.
          if (this.SetPropertyValue(ref m_gear.m_204.m_device_type_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_204.m_device_type_enabled != null && m_gear.m_204.m_device_type_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_204_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }
    }

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_204_APPLICATION_ENABLED))]
    [DisplayName("204 device type application enabled")]
    public bool? DeviceTypeApplicationEnabled204
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT204Supported)
          {
            // Returns the 204 application flag as stored, null included.
            return m_gear.m_204.m_device_type_application_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
          if (m_gear.DT204Supported)
          {
            // Writes into m_204 only on a real change.
            if (this.SetPropertyValue(ref m_gear.m_204.m_device_type_application_enabled, value))
            {
              CommunicationHandler.ApplicationSession.cSessionResult result = null;
              bool MyValue;
              if (m_gear.m_204.m_device_type_application_enabled != null && m_gear.m_204.m_device_type_application_enabled == true)
              {
                MyValue = true;
              }
              else
              {
                MyValue = false;
              }
              cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_204_APPLICATION_ENABLED(MyValue), ref result);
              this.Invalidate(); //cobject callback
            }
          }
        }
      }
    }

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_204_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("204 device type dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled204
    {
      get
      {
        if (m_gear != null)
        {
          // The dummy-response flag for 204 uses the reversed support condition, like the other
          // device types.
          if (m_gear.DummyResponseFeatureSupported && !m_gear.DT204Supported)
          {
            return m_gear.m_204.m_device_type_dummy_response_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
          if (m_gear.DummyResponseFeatureSupported && !m_gear.DT204Supported)
          {
            if (this.SetPropertyValue(ref m_gear.m_204.m_device_type_dummy_response_enabled, value))
            {
              CommunicationHandler.ApplicationSession.cSessionResult result = null;
              bool MyValue;
              if (m_gear.m_204.m_device_type_dummy_response_enabled != null && m_gear.m_204.m_device_type_dummy_response_enabled == true)
              {
                MyValue = true;
              }
              else
              {
                MyValue = false;
              }
              // Sends the 204 dummy-response flag after the field update and before the callback.
              cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_204_DUMMY_RESPONSE_ENABLED(MyValue), ref result);
              this.Invalidate(); //cobject callback
            }
          }
        }
      }
    }

    // DEVICE TYPE 205

    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_205_ENABLED))]
    [DisplayName("205 device type stack enabled")]
    public bool? DeviceTypeStackEnabled205
    {
      get
      {
        if (m_gear != null)
        {
            // Device type 205 stack flag: false for unsupported gear, null without a gear.
            if (m_gear.DT205Supported)
            {
          return m_gear.m_205.m_device_type_enabled;
          }
          return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DT205Supported)
            {
          // Only supported 205 gear accepts the write, and only when the value differs.
          if (this.SetPropertyValue(ref m_gear.m_205.m_device_type_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_205.m_device_type_enabled != null && m_gear.m_205.m_device_type_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // Sends the 205 stack flag built from the stored field.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_205_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
    }
    }

    [DisplayName("205 device type application enabled")]
    [cID(typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_205_APPLICATION_ENABLED))]
    public bool? DeviceTypeApplicationEnabled205
    {
      get
      {
        if (m_gear != null)
        {
            // Support is checked again on each read of the 205 application flag.
            if (m_gear.DT205Supported)
            {

          return m_gear.m_205.m_device_type_application_enabled;
            }
            return false;
        }
        return null;
      }
      set
      {
        if (m_gear != null)
        {
            if (m_gear.DT205Supported)
            {
          // Stores into m_205, then continues only on a change.
          if (this.SetPropertyValue(ref m_gear.m_205.m_device_type_application_enabled, value))
          {
                CommunicationHandler.ApplicationSession.cSessionResult result = null;
                bool MyValue;
                if (m_gear.m_205.m_device_type_application_enabled != null && m_gear.m_205.m_device_type_application_enabled == true)
                {
                    MyValue = true;
                }
                else
                {
                    MyValue = false;
                }    
                // Sends the 205 application flag under the gear's Number, then the callback fires.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_205_APPLICATION_ENABLED(MyValue), ref result);
            this.Invalidate(); //cobject callback
          }
        }
      }
        }
    }
    }
}
