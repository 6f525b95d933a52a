/*
 * Exposes per-gear simulator switches for device types 205 to 211, plus two bit timings, as
 * nullable properties on the partial cGearPropertyAccessClass. Each property is tagged with a cID
 * command type and a DisplayName label. Every getter reads from the gear held in m_gear and
 * returns null when no gear is attached, so "no gear" stays distinct from "off". Every setter runs
 * in the same order: check that a gear is attached and the feature applies, let SetPropertyValue
 * update the backing field, send the resulting value through
 * cSimulatorFramework.Simulator_SetValue with m_gear.Number, then call Invalidate. Stack and
 * application switches apply only when the gear supports that device type. Dummy response switches
 * apply only when the gear supports the dummy response feature and does not support that type.
 */
using System.ComponentModel;
using PelvoLia.DataGridView;
using static ProbitConstants.Probit.GearsDefines.cGearDataEnums;
using ProbitBench.CommunicationHandler.ApplicationSession;

namespace ProbitBench.SimulatorFramework
{
  public partial class cGearPropertyAccessClass
  {
    #region 205 DEVICE_TYPE
    /// <summary>
    /// The type named in cID is the same command type the setter constructs below, which keeps the
    /// property and the value it sends paired. Keep both in step when copying this block for
    /// another device type. Device type 205 has only a dummy response switch here.
    /// </summary>
    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_205_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("205 device type dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled205
    {
      // The getter has three outcomes. It returns null with no gear, and false when the gear lacks
      // the dummy response feature or does support 205. Otherwise it returns the stored field,
      // which is nullable and can itself be null. For example, with DummyResponseFeatureSupported
      // true and DT205Supported false, a stored true comes back as true.
      get
      {
        if (m_gear != null)
        {
          // The negated DT205Supported test offers dummy response only when the real 205 type is
          // not supported. A gear that supports 205 reads false here whatever was stored earlier.
          if (m_gear.DummyResponseFeatureSupported && !m_gear.DT205Supported)
            return m_gear.m_205.m_device_type_dummy_response_enabled;
          else
            return false;
        }
        else
          return null;
      }
      // When any guard fails, the write is dropped without an exception and without a simulator
      // call.
      set
      {
        // The && chain short-circuits left to right. m_gear is never dereferenced when null, and
        // SetPropertyValue, which receives the field by reference, runs only after both feature
        // checks pass. An ineligible gear therefore keeps its stored value unchanged.
        if (m_gear != null &&
            m_gear.DummyResponseFeatureSupported && !m_gear.DT205Supported &&
            SetPropertyValue(ref m_gear.m_205.m_device_type_dummy_response_enabled, value))
        {
          // A ref argument must be definitely assigned, hence the explicit null before the call.
          cSessionResult session_result = null;
          // The value sent is read back from the field after SetPropertyValue, not taken from the
          // incoming value. HasValue && Value folds a null field to false, because the command
          // constructor takes a plain bool.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_205_DUMMY_RESPONSE_ENABLED(m_gear.m_205.m_device_type_dummy_response_enabled.HasValue && m_gear.m_205.m_device_type_dummy_response_enabled.Value), ref session_result);

          // Invalidate runs only on the path where the field was accepted and the simulator was
          // already told.
          Invalidate();
        }
      }
    }
    #endregion
    #region 206 DEVICE_TYPE
    /// <summary>
    /// Device type 206 has three switches. Stack enabled and application enabled are gated on
    /// DT206Supported, and dummy response is gated on the opposite.
    /// </summary>
    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_206_ENABLED))]
    [DisplayName("206 device type stack enabled")]
    public bool? DeviceTypeStackEnabled206
    {
      // Returns null without a gear and false when the gear does not support 206. Otherwise it
      // returns the nullable m_device_type_enabled as stored.
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT206Supported)
            return m_gear.m_206.m_device_type_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        // Only DT206Supported is checked here. DummyResponseFeatureSupported plays no part in the
        // stack switch, unlike in the dummy response setters.
        if (m_gear != null &&
            m_gear.DT206Supported &&
            SetPropertyValue(ref m_gear.m_206.m_device_type_enabled, value))
        {
          cSessionResult session_result = null;
          // Sends DEVICE_TYPE_206_ENABLED with the stored field folded to bool, so a field left
          // null goes out as false.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_206_ENABLED(m_gear.m_206.m_device_type_enabled.HasValue && m_gear.m_206.m_device_type_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    /// <summary>
    /// Uses the same gating as the stack switch above but its own m_device_type_application_enabled
    /// field and its own command, so the two 206 switches can hold different values.
    /// </summary>
    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_206_APPLICATION_ENABLED))]
    [DisplayName("206 device type application enabled")]
    public bool? DeviceTypeApplicationEnabled206
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT206Supported)
            return m_gear.m_206.m_device_type_application_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        if (m_gear != null &&
            m_gear.DT206Supported &&
            SetPropertyValue(ref m_gear.m_206.m_device_type_application_enabled, value))
        {
          cSessionResult session_result = null;
          // Only the application command is sent. The stack field is neither read nor sent by this
          // setter.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_206_APPLICATION_ENABLED(m_gear.m_206.m_device_type_application_enabled.HasValue && m_gear.m_206.m_device_type_application_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    /// <summary>
    /// Mirror image of the 206 stack switch: it is live only when the gear supports the dummy
    /// response feature and does not support 206.
    /// </summary>
    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_206_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("206 device type dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled206
    {
      get
      {
        if (m_gear != null)
        {
          // Example: with DT206Supported true, this getter returns false and its setter ignores
          // writes, while the stack and application getters above return their stored values.
          // Checked case by case, a gear never has both the 206 stack switches and the 206 dummy
          // response switch live at once.
          if (m_gear.DummyResponseFeatureSupported && !m_gear.DT206Supported)
            return m_gear.m_206.m_device_type_dummy_response_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        if (m_gear != null &&
            m_gear.DummyResponseFeatureSupported && !m_gear.DT206Supported &&
            SetPropertyValue(ref m_gear.m_206.m_device_type_dummy_response_enabled, value))
        {
          cSessionResult session_result = null;
          // The command is built from m_206.m_device_type_dummy_response_enabled after
          // SetPropertyValue has run, so the simulator receives the stored result.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_206_DUMMY_RESPONSE_ENABLED(m_gear.m_206.m_device_type_dummy_response_enabled.HasValue && m_gear.m_206.m_device_type_dummy_response_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }
    #endregion
    #region 207 DEVICE_TYPE
    /// <summary>
    /// The 207 to 211 regions repeat the 206 pattern, each with its own DTnnnSupported flag and
    /// m_nnn field. No shared helper is used, so a change to the gating or the send order has to be
    /// made in every block.
    /// </summary>
    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_207_ENABLED))]
    [DisplayName("207 device type stack enabled")]
    public bool? DeviceTypeStackEnabled207
    {
      get
      {
        if (m_gear != null)
        {
          // If the gear does not support 207, the getter reports false even when the field still
          // holds true.
          if (m_gear.DT207Supported)
            return m_gear.m_207.m_device_type_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        // When DT207Supported is false the setter does nothing and the getter reports false.
        // Writing true to an unsupported type therefore reads back as false.
        if (m_gear != null &&
            m_gear.DT207Supported &&
            SetPropertyValue(ref m_gear.m_207.m_device_type_enabled, value))
        {
          cSessionResult session_result = null;
          // Every command is paired with m_gear.Number, the same gear whose field was just
          // updated.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_207_ENABLED(m_gear.m_207.m_device_type_enabled.HasValue && m_gear.m_207.m_device_type_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_207_APPLICATION_ENABLED))]
    [DisplayName("207 device type application enabled")]
    public bool? DeviceTypeApplicationEnabled207
    {
      get
      {
        if (m_gear != null)
        {
          // Application switch for 207, reading the same DT207Supported flag as the stack switch
          // but a separate backing field.
          if (m_gear.DT207Supported)
            return m_gear.m_207.m_device_type_application_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        // The guard is identical to the stack setter's, so both 207 switches become writable or
        // read-only together.
        if (m_gear != null &&
            m_gear.DT207Supported &&
            SetPropertyValue(ref m_gear.m_207.m_device_type_application_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_207_APPLICATION_ENABLED(m_gear.m_207.m_device_type_application_enabled.HasValue && m_gear.m_207.m_device_type_application_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_207_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("207 device type dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled207
    {
      get
      {
        if (m_gear != null)
        {
          // The dummy response for 207 reads false whenever the gear supports 207, regardless of
          // the stored value.
          if (m_gear.DummyResponseFeatureSupported && !m_gear.DT207Supported)
            return m_gear.m_207.m_device_type_dummy_response_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        // Both the feature flag and the negated 207 flag must hold before SetPropertyValue is
        // reached.
        if (m_gear != null &&
            m_gear.DummyResponseFeatureSupported && !m_gear.DT207Supported &&
            SetPropertyValue(ref m_gear.m_207.m_device_type_dummy_response_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_207_DUMMY_RESPONSE_ENABLED(m_gear.m_207.m_device_type_dummy_response_enabled.HasValue && m_gear.m_207.m_device_type_dummy_response_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }
    #endregion
    #region 208 DEVICE_TYPE
    /// <summary>
    /// Device type 208 follows the same three-switch layout, backed by m_208 and gated on
    /// DT208Supported.
    /// </summary>
    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_208_ENABLED))]
    [DisplayName("208 device type stack enabled")]
    public bool? DeviceTypeStackEnabled208
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT208Supported)
            return m_gear.m_208.m_device_type_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        // Short-circuit order protects the null check and keeps m_208 untouched for gears without
        // 208 support.
        if (m_gear != null &&
            m_gear.DT208Supported &&
            SetPropertyValue(ref m_gear.m_208.m_device_type_enabled, value))
        {
          cSessionResult session_result = null;
          // A null m_device_type_enabled is sent as false because of the HasValue && Value fold.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_208_ENABLED(m_gear.m_208.m_device_type_enabled.HasValue && m_gear.m_208.m_device_type_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_208_APPLICATION_ENABLED))]
    [DisplayName("208 device type application enabled")]
    public bool? DeviceTypeApplicationEnabled208
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT208Supported)
            return m_gear.m_208.m_device_type_application_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        // Same guard as the 208 stack setter. The application command is the only one sent here.
        if (m_gear != null &&
            m_gear.DT208Supported &&
            SetPropertyValue(ref m_gear.m_208.m_device_type_application_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_208_APPLICATION_ENABLED(m_gear.m_208.m_device_type_application_enabled.HasValue && m_gear.m_208.m_device_type_application_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_208_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("208 device type dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled208
    {
      get
      {
        if (m_gear != null)
        {
          // False whenever the gear supports 208 or lacks the dummy response feature, which makes
          // this switch exclusive with the two 208 switches above.
          if (m_gear.DummyResponseFeatureSupported && !m_gear.DT208Supported)
            return m_gear.m_208.m_device_type_dummy_response_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        if (m_gear != null &&
            m_gear.DummyResponseFeatureSupported && !m_gear.DT208Supported &&
            SetPropertyValue(ref m_gear.m_208.m_device_type_dummy_response_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_208_DUMMY_RESPONSE_ENABLED(m_gear.m_208.m_device_type_dummy_response_enabled.HasValue && m_gear.m_208.m_device_type_dummy_response_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }
    #endregion
    #region 209 DEVICE_TYPE
    /// <summary>
    /// Device type 209 uses the same pattern, backed by m_209 and gated on DT209Supported.
    /// </summary>
    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_209_ENABLED))]
    [DisplayName("209 device type stack enabled")]
    public bool? DeviceTypeStackEnabled209
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT209Supported)
            return m_gear.m_209.m_device_type_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        // If this guard fails, the field, the simulator and Invalidate are all left alone.
        if (m_gear != null &&
            m_gear.DT209Supported &&
            SetPropertyValue(ref m_gear.m_209.m_device_type_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_209_ENABLED(m_gear.m_209.m_device_type_enabled.HasValue && m_gear.m_209.m_device_type_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_209_APPLICATION_ENABLED))]
    [DisplayName("209 device type application enabled")]
    public bool? DeviceTypeApplicationEnabled209
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT209Supported)
            return m_gear.m_209.m_device_type_application_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        // Application switch for 209. The stored value is re-read after SetPropertyValue before it
        // is sent.
        if (m_gear != null &&
            m_gear.DT209Supported &&
            SetPropertyValue(ref m_gear.m_209.m_device_type_application_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_209_APPLICATION_ENABLED(m_gear.m_209.m_device_type_application_enabled.HasValue && m_gear.m_209.m_device_type_application_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_209_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("209 device type dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled209
    {
      get
      {
        if (m_gear != null)
        {
          // Dummy response for 209 is live only with the feature present and 209 unsupported.
          if (m_gear.DummyResponseFeatureSupported && !m_gear.DT209Supported)
            return m_gear.m_209.m_device_type_dummy_response_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        if (m_gear != null &&
            m_gear.DummyResponseFeatureSupported && !m_gear.DT209Supported &&
            SetPropertyValue(ref m_gear.m_209.m_device_type_dummy_response_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_209_DUMMY_RESPONSE_ENABLED(m_gear.m_209.m_device_type_dummy_response_enabled.HasValue && m_gear.m_209.m_device_type_dummy_response_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }
    #endregion
    #region 210 DEVICE_TYPE
    /// <summary>
    /// Device type 210 uses the same pattern, backed by m_210 and gated on DT210Supported.
    /// </summary>
    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_210_ENABLED))]
    [DisplayName("210 device type stack enabled")]
    public bool? DeviceTypeStackEnabled210
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT210Supported)
            return m_gear.m_210.m_device_type_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        if (m_gear != null &&
            m_gear.DT210Supported &&
            SetPropertyValue(ref m_gear.m_210.m_device_type_enabled, value))
        {
          cSessionResult session_result = null;
          // The command type here must match the one named in the cID attribute above,
          // DEVICE_TYPE_210_ENABLED.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_210_ENABLED(m_gear.m_210.m_device_type_enabled.HasValue && m_gear.m_210.m_device_type_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_210_APPLICATION_ENABLED))]
    [DisplayName("210 device type application enabled")]
    public bool? DeviceTypeApplicationEnabled210
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT210Supported)
            return m_gear.m_210.m_device_type_application_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        if (m_gear != null &&
            m_gear.DT210Supported &&
            SetPropertyValue(ref m_gear.m_210.m_device_type_application_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_210_APPLICATION_ENABLED(m_gear.m_210.m_device_type_application_enabled.HasValue && m_gear.m_210.m_device_type_application_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_210_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("210 device type dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled210
    {
      get
      {
        if (m_gear != null)
        {
          // Returns false for any gear that supports 210, whatever was stored in m_210.
          if (m_gear.DummyResponseFeatureSupported && !m_gear.DT210Supported)
            return m_gear.m_210.m_device_type_dummy_response_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        if (m_gear != null &&
            m_gear.DummyResponseFeatureSupported && !m_gear.DT210Supported &&
            SetPropertyValue(ref m_gear.m_210.m_device_type_dummy_response_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_210_DUMMY_RESPONSE_ENABLED(m_gear.m_210.m_device_type_dummy_response_enabled.HasValue && m_gear.m_210.m_device_type_dummy_response_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }
    #endregion
    #region 211 DEVICE_TYPE
    /// <summary>
    /// Device type 211 uses the same pattern, backed by m_211 and gated on DT211Supported.
    /// </summary>
    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_211_ENABLED))]
    [DisplayName("211 device type stack enabled")]
    public bool? DeviceTypeStackEnabled211
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT211Supported)
            return m_gear.m_211.m_device_type_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        if (m_gear != null &&
            m_gear.DT211Supported &&
            SetPropertyValue(ref m_gear.m_211.m_device_type_enabled, value))
        {
          cSessionResult session_result = null;
          // Sends the stored 211 stack value to the simulator, with null folded to false.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_211_ENABLED(m_gear.m_211.m_device_type_enabled.HasValue && m_gear.m_211.m_device_type_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_211_APPLICATION_ENABLED))]
    [DisplayName("211 device type application enabled")]
    public bool? DeviceTypeApplicationEnabled211
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DT211Supported)
            return m_gear.m_211.m_device_type_application_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        if (m_gear != null &&
            m_gear.DT211Supported &&
            SetPropertyValue(ref m_gear.m_211.m_device_type_application_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_211_APPLICATION_ENABLED(m_gear.m_211.m_device_type_application_enabled.HasValue && m_gear.m_211.m_device_type_application_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_211_DUMMY_RESPONSE_ENABLED))]
    [DisplayName("211 device type dummy response enabled")]
    public bool? DeviceTypeDummyResponseEnabled211
    {
      get
      {
        if (m_gear != null)
        {
          if (m_gear.DummyResponseFeatureSupported && !m_gear.DT211Supported)
            return m_gear.m_211.m_device_type_dummy_response_enabled;
          else
            return false;
        }
        else
          return null;
      }
      set
      {
        // Same three-part guard as the other dummy response setters, here with the 211 flag.
        if (m_gear != null &&
            m_gear.DummyResponseFeatureSupported && !m_gear.DT211Supported &&
            SetPropertyValue(ref m_gear.m_211.m_device_type_dummy_response_enabled, value))
        {
          cSessionResult session_result = null;
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_211_DUMMY_RESPONSE_ENABLED(m_gear.m_211.m_device_type_dummy_response_enabled.HasValue && m_gear.m_211.m_device_type_dummy_response_enabled.Value), ref session_result);

          Invalidate();
        }
      }
    }
    #endregion
    #region 101 & 102 TIMINGS
    /// <summary>
    /// Two bit timings stored in the m_gear_bit_timings array at fixed indexes. This cID also
    /// carries eConvertToValue.CONVERT_TO_MICRO_SECONDS, which the device type switches above do
    /// not.
    /// </summary>
    [cID(typeof(c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_0), eConvertToValue.CONVERT_TO_MICRO_SECONDS)]
    [DisplayName("Startbit A")]
    public ushort? StartbitA
    {
      // There is no feature gating, so the timing is returned whenever a gear is attached. The
      // array element is nullable, so an unset slot also returns null, just as a missing gear
      // does.
      get
      {
        // This index must match the one in the setter and the GEAR_BIT_TIMING_0 command type.
        // Changing only one of them would read one slot and send another.
        const int index = 0;
        if (m_gear != null)
          return m_gear.m_gear_bit_timings[index];
        else
          return null;
      }
      set
      {
        const int index = 0;
        // The bounds (ushort)1 and (ushort)1000 are passed to SetPropertyValue along with the
        // array element by reference. How a value outside them, such as 1500, is treated is
        // decided there, and the simulator is told only when that call returns true.
        if (m_gear != null && SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, (ushort)1, (ushort)1000))
        {
          cSessionResult session_result = null;
          // Sends the stored element's Value, so the simulator gets whatever SetPropertyValue left
          // in slot 0 rather than the raw input.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_0(m_gear.m_gear_bit_timings[index].Value), ref session_result);

          Invalidate();
        }
      }
    }

    [cID(typeof(c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_1), eConvertToValue.CONVERT_TO_MICRO_SECONDS)]
    [DisplayName("Startbit B")]
    public ushort? StartbitB
    {
      get
      {
        // Slot 1 of m_gear_bit_timings pairs with GEAR_BIT_TIMING_1. Keep the index, the command
        // type and the cID in step.
        const int index = 1;
        if (m_gear != null)
          return m_gear.m_gear_bit_timings[index];
        else
          return null;
      }
      set
      {
        const int index = 1;
        // Uses the same 1 to 1000 bounds as Startbit A and the same short-circuit on a missing
        // gear.
        if (m_gear != null && SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, (ushort)1, (ushort)1000))
        {
          cSessionResult session_result = null;
          // The command is built from slot 1 after it was updated, then Invalidate follows.
          cSimulatorFramework.Simulator_SetValue(m_gear.Number,
            new c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_1(m_gear.m_gear_bit_timings[index].Value), ref session_result);

          Invalidate();
        }
      }
    }
    #endregion
  }
}
