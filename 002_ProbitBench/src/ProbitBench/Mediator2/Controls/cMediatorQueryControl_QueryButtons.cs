/*
 * Click handlers of the mediator query control that turn button presses into DALI query commands
 * and hand them to the control's send helpers. Most buttons pass one eDALICommand2 value to
 * send_single_command. The random address and DTR buttons each build a three-element list of
 * cCommandElement2 objects and pass it to send_command_list, and the query-all button sends two
 * long lists one after the other. Every command sent by a per-item button in this file also
 * appears in one of the query-all lists. The handlers keep no state of their own, and within a
 * list the commands keep the order in which they are added.
 */
using System;
using System.Collections.Generic;
using ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediatorQueryControl : ProbitBench.Mediator2.Controls.aMediatorControl
    {
        /// <summary>
        /// Sends 47 queries in two calls to send_command_list. The first call carries 18 commands:
        /// DTR contents, search address, groups, and the level and fade settings. The second
        /// carries 29: the sixteen scene levels, then status, device type, version and light
        /// source. The second list is only built after the first call returns.
        /// </summary>
        private void QueryAllBtn_Click(object sender, EventArgs e)
        {
            List<cCommandElementBase> all_commands = new List<cCommandElementBase>();
            // The three DTR content queries come first, in the same order ButtonDTR_Click uses.
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryContentDTR0));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryContentDTR1));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryContentDTR2));
            // SearchAddrH, SearchAddrM, then SearchAddrL, the same order ButtonRandomAddress_Click
            // sends them in.
            all_commands.Add(new cCommandElement2(eDALICommand2.SearchAddrH));
            all_commands.Add(new cCommandElement2(eDALICommand2.SearchAddrM));
            all_commands.Add(new cCommandElement2(eDALICommand2.SearchAddrL));
            // No button in this file sends the two group queries on their own, so query-all is the
            // only handler here that reads them.
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryGroups0_7));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryGroups8_15));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryOperatingMode));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryManufacturerFlag));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryActualLevel));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryPhysicalMinimumLevel));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryMaxLevel));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryMinLevel));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryPowerOnLevel));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryFailureLevel));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryFadeTimeFadeRate));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryExtendFadeTime));
            send_command_list(all_commands);

            // A new list is assigned instead of clearing the old one, so the list object already
            // passed to send_command_list is not changed by the additions below.
            all_commands = new List<cCommandElementBase>();
            // Scene levels 0 to 15 are added in ascending order. Like the group queries, they have
            // no single-command button in this file.
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel0));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel1));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel2));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel3));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel4));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel5));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel6));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel7));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel8));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel9));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel10));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel11));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel12));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel13));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel14));
            all_commands.Add(new cCommandElement2(eDALICommand2.QuerySceneLevel15));
            // The queries from control gear present through power failure appear in the same order
            // as their buttons further down the file.
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryControlgearPresent));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryControlgearStatus));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryControlgearFailure));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryLampFailure));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryLampPowerOn));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryLimitError));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryResetState));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryMissingShortAddress));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryPowerFailue));
            // QueryDeviceType and QueryNextDeviceType travel together in one send_command_list
            // call here, whereas their buttons send each one alone.
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryDeviceType));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryNextDeviceType));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryVersionNumber));
            all_commands.Add(new cCommandElement2(eDALICommand2.QueryLightSource));
            send_command_list(all_commands);
        }

        /// <summary>
        /// Each handler from here through ButtonOperatingMode_Click does nothing but pass one
        /// command to send_single_command. The chosen command is the only thing that differs
        /// between them.
        /// </summary>
        private void ButtonControlGearPresent_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryControlgearPresent);
        }

        private void ButtonStatus_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryControlgearStatus);
        }

        private void ButtonControlgearFailure_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryControlgearFailure);
        }

        private void ButtonLampFailure_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryLampFailure);
        }

        private void ButtonLampPowerOn_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryLampPowerOn);
        }

        private void ButtonLimitError_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryLimitError);
        }

        private void ButtonResetState_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryResetState);
        }

        private void ButtonMissingShortAddress_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryMissingShortAddress);
        }

        private void ButtonPowerFailure_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryPowerFailue);
        }

        /// <summary>
        /// The command sent is the manufacturer flag query. Query-all sends the same command in its
        /// first list, between operating mode and actual level.
        /// </summary>
        private void ButtonManufacturerMode_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryManufacturerFlag);
        }

        private void ButtonDeviceType_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryDeviceType);
        }

        private void ButtonNextDeviceType_Click(object sender, EventArgs e)
        {
            // Sent on its own, without a QueryDeviceType in the same call, unlike the query-all
            // batch.
            send_single_command(eDALICommand2.QueryNextDeviceType);
        }

        private void ButtonLightSourceType_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryLightSource);
        }

        private void ButtonVersionNumber_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryVersionNumber);
        }

        private void ButtonPhysicalMin_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryPhysicalMinimumLevel);
        }

        private void ButtonMinLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryMinLevel);
        }

        private void ButtonMaxLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryMaxLevel);
        }

        private void ButtonPowerOnLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryPowerOnLevel);
        }

        /// <summary>
        /// Sends QueryFailureLevel, which the first query-all list places between the power-on
        /// level and fade time queries.
        /// </summary>
        private void ButtonSystemFailureLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryFailureLevel);
        }

        private void ButtonOperatingMode_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryOperatingMode);
        }

        /// <summary>
        /// Sends the three search address queries as a single list instead of three single-command
        /// calls, so they reach send_command_list together and in the order added.
        /// </summary>
        private void ButtonRandomAddress_Click(object sender, EventArgs e)
        {
            // Random Address
            List<cCommandElementBase> cmdList = new List<cCommandElementBase>();
            cmdList.Add(new cCommandElement2(eDALICommand2.SearchAddrH));
            cmdList.Add(new cCommandElement2(eDALICommand2.SearchAddrM));
            cmdList.Add(new cCommandElement2(eDALICommand2.SearchAddrL));
            send_command_list(cmdList);
        }

        private void ButtonDTR_Click(object sender, EventArgs e)
        {
            // Reads all three DTR contents with one send_command_list call, matching the start of
            // the first query-all list.
            List<cCommandElementBase> cmdList = new List<cCommandElementBase>();
            cmdList.Add(new cCommandElement2(eDALICommand2.QueryContentDTR0));
            cmdList.Add(new cCommandElement2(eDALICommand2.QueryContentDTR1));
            cmdList.Add(new cCommandElement2(eDALICommand2.QueryContentDTR2));
            send_command_list(cmdList);
        }

        /// <summary>
        /// The last three handlers go back to single commands. Each of these commands is also in
        /// the first query-all list, between the manufacturer flag query and the scene levels.
        /// </summary>
        private void ButtonActualLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryActualLevel);
        }

        private void ButtonFadeTimeRate_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QueryFadeTimeFadeRate);
        }

        private void ButtonExtendedFadeTime_Click(object sender, EventArgs e)
        {
            // The extended fade time query is also the last entry of the first query-all list.
            send_single_command(eDALICommand2.QueryExtendFadeTime);
        }
    }
}
