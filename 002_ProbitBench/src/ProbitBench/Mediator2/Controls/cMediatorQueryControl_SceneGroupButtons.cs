/*
 * Part of the query control that turns two button clicks into fixed batches of query commands and
 * disposes the control's components. Each handler builds a new list of argument-less commands and
 * hands the whole list to the base class's send_command_list in one call.
 */
using System;
using System.Collections.Generic;
using ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Controls
{
	internal partial class cMediatorQueryControl : aMediatorControl
	{
		/// <summary>
		/// Builds sixteen scene queries, levels 0 through 15 in ascending order. Each has null
		/// arguments and an empty exception-type array, so no exception types are attached to any
		/// of them.
		/// </summary>
		private void ButtonSceneLevel_Click(object sender,EventArgs e)
		{
			List<cCommandElementBase> list = new List<cCommandElementBase>();
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_0, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_1, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_2, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_3, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_4, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_5, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_6, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_7, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_8, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_9, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_10, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_11, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_12, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_13, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_14, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_SCENE_LEVEL_15, null, null, null, Array.Empty<eExceptionType>()));
			// The whole list goes to the base class in one call, in the order it was built.
			base.send_command_list(list);
		}

		/// <summary>
		/// Covers groups with the two commands named for the 0–7 and 8–15 ranges, sent together as
		/// one list.
		/// </summary>
		private void ButtonGroup_Click(object sender,EventArgs e)
		{
			List<cCommandElementBase> list = new List<cCommandElementBase>();
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_GROUP_0_7, null, null, null, Array.Empty<eExceptionType>()));
			list.Add(new cCommandElement2(eDALICommand2.OQA_QUERY_GROUP_8_15, null, null, null, Array.Empty<eExceptionType>()));
			base.send_command_list(list);
		}

		/// <summary>
		/// Follows the standard dispose pattern: components are released only when disposing is
		/// true. The null check covers a control with no designer components. base.Dispose runs in
		/// every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
