/*
 * Turns clicks on the query buttons of cMediator103QueryControl into eDALICommand3 query commands
 * and passes them to send_command_list or send_single_command, which are defined elsewhere in the
 * class. ButtonClick_Handler identifies the clicked button by comparing its Name with the Name of
 * each known button field, so the order of the else-if chain decides which branch wins if two
 * names ever match. Grouped buttons build a fresh list of cCommandElement3 entries and send it in
 * one call, while the rest send one command each. The file also holds the Dispose override, which
 * releases the components container before the base control disposes itself.
 */
using System;
using System.Collections.Generic;
using ProbitConstants.DALI.Constants2;
using SkinDesign.PelvoLia.Button;

namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediator103QueryControl : aMediatorControl
    {
        /// <summary>
        /// Shared click handler for all the query buttons; a click from a sender whose Name matches
        /// none of the buttons below sends nothing and raises no error.
        /// </summary>
        private void ButtonClick_Handler(object sender, EventArgs e)
        {
            // The exact-type comparison rejects a null sender and also any subclass of cButton, so
            // a derived button wired to this handler would be ignored rather than dispatched.
            if (sender != null && sender.GetType() == typeof(cButton))
            {
                cButton button = (cButton)sender;

                // Query all repeats every individual button's command, in the same order as the
                // chain below, split over two send_command_list calls: the first list holds the 16
                // commands from QUERY_DTR through QUERY_EVENT_PRIORITY, the second the 11 from
                // QUERY_STATUS through Query_AC_ALWAYS_ACTIVE.
                if (button.Name == QueryAllBtn.Name)
                {
                    List<cCommandElementBase> commands = new List<cCommandElementBase>();
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DTR));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DTR1));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DTR2));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_RANDOM_ADDRESS_H));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_RANDOM_ADDRESS_M));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_RANDOM_ADDRESS_L));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DEVICE_GROUPS_0_7));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DEVICE_GROUPS_8_15));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DEVICE_GROUPS_16_23));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DEVICE_GROUPS_24_31));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_OPERATING_MODE));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_MANUFACTURER_SPECIFIC_MODE));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_AC_ENABLED));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_QUIESCENT_MODE));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_POWER_CYCLE_NOTIFICATION));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_EVENT_PRIORITY));
                    send_command_list(commands);
                    // A new list is created instead of clearing the old one, so this code never
                    // alters the list it has already handed to send_command_list.
                    commands = new List<cCommandElementBase>();
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_STATUS));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_AC_ERROR));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_INPUT_DEVICE_ERROR));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_MISSING_SHORT_ADDRESS));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_RESET_STATE));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_FEATURE_TYPE));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_NEXT_FEATURE_TYPE));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_VERSION_NUMBER));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_CAPABILITIES));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_NUMBER_OF_INSTANCES));
                    commands.Add(new cCommandElement3(eDALICommand3.Query_AC_ALWAYS_ACTIVE));
                    send_command_list(commands);
                }
                else if (button.Name == ButtonDTR.Name)
                {
                    // QUERY_DTR, QUERY_DTR1 and QUERY_DTR2 are sent together as one three-command
                    // list, in that order.
                    List<cCommandElementBase> commands = new List<cCommandElementBase>();
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DTR));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DTR1));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DTR2));
                    send_command_list(commands);
                }
                else if (button.Name == ButtonRandomAddress.Name)
                {
                    // The random address is queried in three parts, H, M and L, sent in that order
                    // in a single list.
                    List<cCommandElementBase> commands = new List<cCommandElementBase>();
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_RANDOM_ADDRESS_H));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_RANDOM_ADDRESS_M));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_RANDOM_ADDRESS_L));
                    send_command_list(commands);
                }
                else if (button.Name == ButtonGroup.Name)
                {
                    // The four group queries are sent in one list, covering the ranges 0_7, 8_15,
                    // 16_23 and 24_31 in ascending order.
                    List<cCommandElementBase> commands = new List<cCommandElementBase>();
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DEVICE_GROUPS_0_7));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DEVICE_GROUPS_8_15));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DEVICE_GROUPS_16_23));
                    commands.Add(new cCommandElement3(eDALICommand3.QUERY_DEVICE_GROUPS_24_31));
                    send_command_list(commands);
                }
                else if (button.Name == ButtonOperatingMode.Name) send_single_command(eDALICommand3.QUERY_OPERATING_MODE);
                else if (button.Name == ButtonManufacturerMode.Name) send_single_command(eDALICommand3.QUERY_MANUFACTURER_SPECIFIC_MODE);
                else if (button.Name == ButtonACEnabled.Name) send_single_command(eDALICommand3.QUERY_AC_ENABLED);
                else if (button.Name == ButtonQuiescentMode.Name) send_single_command(eDALICommand3.QUERY_QUIESCENT_MODE);
                else if (button.Name == ButtonPowerCycleNotification.Name) send_single_command(eDALICommand3.QUERY_POWER_CYCLE_NOTIFICATION);
                else if (button.Name == ButtonEventPriority.Name) send_single_command(eDALICommand3.QUERY_EVENT_PRIORITY);
                else if (button.Name == ButtonStatus.Name) send_single_command(eDALICommand3.QUERY_STATUS);
                else if (button.Name == ButtonACError.Name) send_single_command(eDALICommand3.QUERY_AC_ERROR);
                else if (button.Name == ButtonInputDeviceError.Name) send_single_command(eDALICommand3.QUERY_INPUT_DEVICE_ERROR);
                else if (button.Name == ButtonMissingShortAddress.Name) send_single_command(eDALICommand3.QUERY_MISSING_SHORT_ADDRESS);
                else if (button.Name == ButtonResetState.Name) send_single_command(eDALICommand3.QUERY_RESET_STATE);
                else if (button.Name == ButtonFeatureType.Name) send_single_command(eDALICommand3.QUERY_FEATURE_TYPE);
                else if (button.Name == ButtonNextFeatureType.Name) send_single_command(eDALICommand3.QUERY_NEXT_FEATURE_TYPE);
                else if (button.Name == ButtonVersionNumber.Name) send_single_command(eDALICommand3.QUERY_VERSION_NUMBER);
                else if (button.Name == ButtonCapabilities.Name) send_single_command(eDALICommand3.QUERY_CAPABILITIES);
                else if (button.Name == ButtonNumberOfInstances.Name) send_single_command(eDALICommand3.QUERY_NUMBER_OF_INSTANCES);
                else if (button.Name == ButtonACAlwaysActive.Name) send_single_command(eDALICommand3.Query_AC_ALWAYS_ACTIVE);
            }
        }

        /// <summary>
        /// Standard dispose override: the components container is disposed only when disposing is
        /// true, meaning an explicit Dispose call rather than finalization, and the base class is
        /// then always given the chance to release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is checked for null before use, because calling Dispose on a null
            // container would throw.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call sits outside the if, so it runs for both values of disposing and
            // whether or not components exists.
            base.Dispose(disposing);
        }
    }
}
