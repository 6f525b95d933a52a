/*
 * Holds test sequence options grouped by category, as a list of lists of cOption. It resets, loads
 * and stores each option's value through a configuration handler that the caller passes in. It can
 * also deep-copy the whole set, and it merges new options without duplicating IDs. Finally, it
 * renders the options as "[IDName:value]" text, filtered by relevance flags and optionally by
 * category. AddOptions keeps the grouping rule that every option in an inner list shares the
 * category of that list's first element. The string methods depend on that rule when they take a
 * category name from element 0.
 */
using static GeneralInterfaces.aTestsequenceOptions;
using System;
using System.Collections.Generic;
using SupportLibrary.ConfigurationHandler;

namespace ProbitBench
{
  class cSequencesGenericOptions
  {
    /// <summary>
    /// Each inner list is one category; inner lists and their entries may be null, and every loop
    /// below skips null entries.
    /// </summary>
    public List<List<cOption>> m_category_options_list = new List<List<cOption>>();

    /// <summary>
    /// Resets every option to its InitValue, passed as a string through SetOptionValueString.
    /// </summary>
    public void LoadDefaultSetting()
    {
      if (m_category_options_list != null)
      {
        foreach (var options_sublist in m_category_options_list)
        {
          if (options_sublist != null)
            foreach (var options_list in options_sublist)
            {
              if (options_list != null)
                options_list.SetOptionValueString(options_list.InitValue);
            }
        }
      }
    }

    /// <summary>
    /// Each option is looked up by its IDName as a string. A key that cannot be read falls back to
    /// the option's InitValue, so the result is true in every case.
    /// </summary>
    public bool LoadSetting(cConfigurationHandler2 config_handler)
    {
      bool ret = true;
      if (config_handler != null && m_category_options_list != null)
      {
        foreach(var options_sublist in m_category_options_list)
        {
          if(options_sublist != null)
          foreach (var options_list in options_sublist)
          {
            if (options_list != null)
            {
              string val = "";
              if (config_handler.ReadVariable<string>(options_list.IDName, ref val))
              {
                options_list.SetOptionValueString(val);
              }
              else
              {
                options_list.SetOptionValueString(options_list.InitValue);
              }
            }
          }
        }
      }

      return ret;
    }


    /// <summary>
    /// This writes into the caller's handler and does not call WriteCache on it. A false result
    /// means at least one option's write returned false.
    /// </summary>
    public bool StoreSetting(cConfigurationHandler2 config_handler)
    {
      bool ret = true;
      if (config_handler != null && m_category_options_list != null)
      {

        foreach (var options_sublist in m_category_options_list)
        {
          if (options_sublist != null)
            foreach (var options_list in options_sublist)
            {
              if (options_list != null)
              {
                ret &= config_handler.WriteVariable(options_list.IDName, options_list.GetOptionValueString());
              }
            }
        }
      }

      return ret;
    }

    /// <summary>
    /// The copy is deep: SetFromOptions puts a GetCopy of each option into new inner lists, so
    /// changing the copy's options leaves this instance untouched.
    /// </summary>
    public cSequencesGenericOptions GetCopy()
    {
      cSequencesGenericOptions ret = new cSequencesGenericOptions();

      ret.SetFromOptions(this);

      return ret;
    }

    /// <summary>
    /// This replaces this instance's contents with copies of the other's. Null inner lists are kept
    /// as null entries, so the category positions line up. A null argument, or a source whose outer
    /// list is null, leaves this instance unchanged.
    /// </summary>
    public void SetFromOptions(cSequencesGenericOptions options)
    {
      if(options != null)
      {
        if(options.m_category_options_list != null)
        {
          if(m_category_options_list == null)
          {
            m_category_options_list = new List<List<cOption>>();
          }

          m_category_options_list.Clear();

          foreach(var options_sublist in options.m_category_options_list)
          {
            if(options_sublist != null)
            {
              List<cOption> new_options_sublist = new List<cOption>();
              for (int i = 0; i < options_sublist.Count; i++)
              {
                new_options_sublist.Add(options_sublist[i].GetCopy());
              }
              m_category_options_list.Add(new_options_sublist);
            }
            else
            {
              m_category_options_list.Add(null);
            }
          }
        }
      }
    }

    /// <summary>
    /// Options are added as copies. An option whose IDName already exists in any category is
    /// skipped. This includes a second option with the same IDName later in the same input list,
    /// because the first one has already been added.
    /// </summary>
    public void AddOptions(List<cOption> options_list)
    {
      if(options_list != null)
      {
        for (int i = 0; i < options_list.Count; i++)
        {
          if(options_list[i] != null)
          {
            cOption op = options_list[i].GetCopy();
            if(op != null)
            {
              bool exists = false;
              foreach (var options_sublist in m_category_options_list)
              {
                if (options_sublist != null)
                  foreach (var curOp in options_sublist)
                  {
                    if (curOp != null && curOp.IDName == op.IDName)
                    {
                      exists = true;
                      break;
                    }
                  }
              }

              if (exists == false)
              {
                bool category_list_found = false;
                foreach (var curOptionsLists in m_category_options_list)
                {
                  // Only the first element's category is compared; for example, adding an option
                  // of category "A" to [[x(A)], [y(B)]] appends it to the first inner list.
                  if (curOptionsLists != null && curOptionsLists.Count > 0 && curOptionsLists[0].m_category == op.m_category)
                  {
                    curOptionsLists.Add(op);
                    category_list_found = true;
                    break;
                  }
                }

                // With no matching inner list, the option starts a new category list at the end,
                // so categories keep the order in which they first appear.
                if(category_list_found == false)
                {
                  List<cOption> new_category_list = new List<cOption>();
                  new_category_list.Add(op);
                  m_category_options_list.Add(new_category_list);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Each option whose meta passes IsRelevantToOneOfThoseFlags becomes "[IDName:value]". A null
    /// category includes every relevant option, and otherwise only options whose own m_category
    /// equals the given category are included.
    /// </summary>
    private List<string> ToStringList(cOptionMeta.eRelevanceFlag limit_to_relevance, string category)
    {
      List<string> ret = new List<string>();

      if (m_category_options_list != null)
      {
        foreach(var options_list in m_category_options_list)
        {
          if(options_list != null)
          {
            for (int i = 0; i < options_list.Count; i++)
            {
              var o_m = options_list[i].m_meta;
              if(o_m == null)
              {
                // An option without meta is tested as if its meta had the relevance flag none.
                o_m = new cOptionMeta(cOptionMeta.eRelevanceFlag.none);
              }
              if (o_m.IsRelevantToOneOfThoseFlags(limit_to_relevance))
              {
                if (category != null)
                {
                  if (options_list[i].m_category == category)
                  {
                    ret.Add("[" + options_list[i].IDName + ":" + options_list[i].GetOptionValueString() + "]");
                  }
                }
                else
                {
                  ret.Add("[" + options_list[i].IDName + ":" + options_list[i].GetOptionValueString() + "]");
                }
              }
            }
          }
        }
      }

      SupportLibrary.List.cList<string>.CleanUpList(ref ret, null);
      SupportLibrary.List.cList<string>.CleanUpList(ref ret, "");

      return ret;
    }

    /// <summary>
    /// The entries are joined with no separator, for example "[a:1][b:2]".
    /// </summary>
    private string ToString(cOptionMeta.eRelevanceFlag limit_to_relevance, string category)
    {
      List<string> list = ToStringList(limit_to_relevance, category);

      string ret = "";

      for(int i = 0; i < list.Count; i++)
      {
        if(list[i] != null)
          ret += list[i];
      }

      
      return ret;
    }

    /// <summary>
    /// Returns one string list per category that has at least one relevant option. The category
    /// name is added to category_names at the same time as its list, so the two outputs stay
    /// index-aligned. The caller's list is cleared first, or created if null.
    /// </summary>
    public List<List<string>> ToStringListAllCategories(cOptionMeta.eRelevanceFlag limit_to_relevance, ref List<string> category_names)
    {
      if(category_names == null)
      {
        category_names = new List<string>();
      }
      else
      {
        category_names.Clear();
      }

      List<List<string>> ret = new List<List<string>>();

      if(m_category_options_list != null)
      {
        foreach(var category_options in m_category_options_list)
        {
          if(category_options != null && category_options.Count > 0)
          {
            List<string> l_ret = ToStringList(limit_to_relevance, category_options[0].m_category);
            if(l_ret != null && l_ret.Count > 0)
            {
              if (category_names != null)
              {
                category_names.Add(category_options[0].m_category);
              }
              ret.Add(l_ret);
            }
          }
        }
      }

      return ret;
    }

    /// <summary>
    /// Like ToStringListAllCategories, but each category becomes one joined string. A category that
    /// renders empty is left out. With add_category_names set and a non-null category, the result
    /// looks like "Timing:[a:1][b:2]".
    /// </summary>
    public List<string> ToStringAllCategories(cOptionMeta.eRelevanceFlag limit_to_relevance, bool add_category_names)
    {
      List<string> ret = new List<string>();

      if (m_category_options_list != null)
      {
        foreach (var category_options in m_category_options_list)
        {
          if (category_options != null && category_options.Count > 0)
          {
            string l_ret = ToString(limit_to_relevance, category_options[0].m_category);
            if (String.IsNullOrEmpty(l_ret) == false)
            {
              if(category_options[0].m_category != null  && add_category_names == true)
              {
                l_ret = category_options[0].m_category + ":" + l_ret;
              }

              ret.Add(l_ret);
            }
          }
        }
      }

      return ret;
    }

    /// <summary>
    /// Includes options relevant to either timing values or save sets, from all categories, as one
    /// joined string.
    /// </summary>
    public override string ToString()
    {
      return ToString(cOptionMeta.eRelevanceFlag.relevant_for_timing_value | cOptionMeta.eRelevanceFlag.relevant_for_save_set, null);
    }
  }
}
