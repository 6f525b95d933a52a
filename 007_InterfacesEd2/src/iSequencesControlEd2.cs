/*
 * Extends the general interface control with two queries: a test parameter lookup by string id
 * that returns named values, and the configured standard version as a double. SetDefaultParameters
 * casts myInterfaceControl to this interface to read legacy timing parameters and that version.
 */
using ProbitConstants;
using ProbitConstants.AreaFeature;
using ProbitConstants.DriverInstance;
using ProbitConstants.DRSWhatTest;
using ProbitConstants.DT6SequenceType;
using ProbitConstants.DT8FeatureProperty;
using ProbitConstants.DT8ParameterFeatures;
using ProbitConstants.DT8SequenceType;
using ProbitConstants.DT8TcParameterTest;
using ProbitConstants.IlluminanceFeature;
using ProbitConstants.LampPowerFeature;
using ProbitConstants.NonDTTestsequences;
using ProbitConstants.OpenShortCircuitSupervisionFeature;
using ProbitConstants.SceneFeature;
using ProbitConstants.ThermalDetectionSupervisionFeature;
using ProbitConstants.ThermalOverloadProtectionFeature;
using ProbitConstants.VoltageSupplyInformationFeature;
using System.Collections.Generic;

namespace InterfacesEd2
{
    public interface iSequencesControlEd2 : GeneralInterfaces.IInterfaceControl
    {
        List<sNamedValue> GetTestparameter(string id);
        double GetIEC62386Version();
    }
}
