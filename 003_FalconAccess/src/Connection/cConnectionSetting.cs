/*
 * Holds the name, guid, parameter string and flags of one EIBA connection, filled either by
 * copying another setting or by reading a raw interop connection object. IsValid, which requires a
 * non-default name and guid, gates both equality checks. Equality looks only at name and guid, and
 * GetHashCode mirrors that.
 */
using System;

namespace FalconAccess.Connection
{
    /// <summary>
    /// This class contains information about a connection configured in EIBA (EDIFACT Translator).
    /// </summary>
    public class cConnectionSetting
    {
        public Guid m_guidEdi;
        public string m_name = "";
        public string m_parameters = "";
        public int m_flags = 0;

        internal cConnectionSetting(Object setting_or_connection)
        {
            if (setting_or_connection != null)
            {
                try
                {
                    // The exact-type test means a subclass instance goes through the interop
                    // branch instead of being copied.
                    if (setting_or_connection.GetType() == typeof(cConnectionSetting))
                    {
                        m_name = ((cConnectionSetting)setting_or_connection).m_name;
                        m_guidEdi = ((cConnectionSetting)setting_or_connection).m_guidEdi;
                        m_parameters = ((cConnectionSetting)setting_or_connection).m_parameters;
                        m_flags = ((cConnectionSetting)setting_or_connection).m_flags;
                    }
                    else
                    {
                        // Any exception here is swallowed, so an unreadable object leaves the
                        // defaults in place and the setting fails IsValid.
                        EIBAInteropWrapper.cEIBAInteropWrapper.GetFalconConnectionValues(
                            ref m_name,
                            ref m_guidEdi,
                            ref m_parameters,
                            ref m_flags,
                            setting_or_connection
                        );
                    }
                }
                catch { }
            }
        }

        public cConnectionSetting(string name, Guid guid, string parameters, int flags)
        {
            m_name = name;
            m_guidEdi = guid;
            m_parameters = parameters;
            m_flags = flags;
        }

        public override string ToString()
        {
            return m_name;
        }

        public override int GetHashCode()
        {
            // Hash is based on name and guid, matching the fields that Equals compares.
            return (m_name == null ? 0 : m_name.GetHashCode()) ^ m_guidEdi.GetHashCode();
        }

        /// <summary>
        /// An invalid setting is unequal to every object. Otherwise a raw interop object is decoded
        /// first, and a decode that returns false or throws gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this.IsValid() && obj != null)
            {
                try
                {
                    if (obj.GetType() == typeof(cConnectionSetting))
                    {
                        cConnectionSetting s2 = (cConnectionSetting)obj;

                        // Parameters and flags are ignored, so two settings that differ only there
                        // compare equal.
                        return Equals(s2.m_name, s2.m_guidEdi);
                    }
                    else
                    {
                        string name = "";
                        Guid guidEdi = new Guid();
                        string parameters = "";
                        int flags = 0;

                        if (EIBAInteropWrapper.cEIBAInteropWrapper.GetFalconConnectionValues(
                            ref name,
                            ref guidEdi,
                            ref parameters,
                            ref flags,
                            obj
                        ))
                        {
                            return Equals(name, guidEdi);
                        }
                    }
                }
                catch { }
            }

            return false;
        }

        public bool Equals(string name, Guid guid)
        {
            if (this.IsValid())
            {
                return (m_name.Equals(name) && m_guidEdi.Equals(guid));
            }

            return false;
        }

        public bool IsValid()
        {
            // Both the name and the guid must differ from their defaults, an empty string and
            // Guid.Empty. A setting built by the internal constructor from null keeps both
            // defaults and so is invalid.
            return (m_name.Equals("") == false && m_guidEdi.Equals(new Guid()) == false);
        }

        public cConnectionSetting GetCopy()
        {
            // Copies through the internal constructor's same-type branch, so all four fields are
            // duplicated.
            return new cConnectionSetting(this);
        }
    }
}
