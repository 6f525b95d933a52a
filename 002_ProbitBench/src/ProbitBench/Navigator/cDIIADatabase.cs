/*
 * Builds an in-memory table of manufacturers and products keyed by GTIN, answers lookups on it,
 * and can write it out again as C++ source. Init first tries to download a JSON product list to a
 * local file, keeping the previous file as a backup, and parses that file. If parsing yields no
 * product, Init instead reads an embedded C++ resource in the same row format that GetHardcoded
 * writes. All tables, counters and result flags are static and shared, so every caller sees the
 * last Init. Init must run before the getters or GetHardcoded, because the lists are only created
 * there.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Net;

using SupportLibrary.File;
using SupportLibrary.ArrayConvert;
using SupportLibrary.Numbers;
using SupportLibrary.Strings;
using SupportLibrary.Time;



namespace ProbitBench.Navigator
{
  /// <summary>
  /// All state is static, so every caller sees the same tables. Init fills them;
  /// GetProductFromGTIN, GetManufacturerFromProduct and GetHardcoded only read them.
  /// </summary>
  static class cDIIADatabase
  {
    #region local - constants

    /// <summary>
    /// Directory prefix for the three file names. Init replaces it only when given a non-empty
    /// path, and the new value stays in effect for later calls.
    /// </summary>
    private static string LOCAL_CONFIG_PATH             = "";
    /// <summary>
    /// Download source. The response is saved unchanged to DATABASE_FILE and then parsed from that
    /// file, not from memory.
    /// </summary>
    private static string DATABASE_URL                  = "https://api.dali-alliance.org/api/v1/products";
    /// <summary>
    /// Each file name begins with a backslash so it can be appended directly to LOCAL_CONFIG_PATH
    /// without adding a separator.
    /// </summary>
    private static string DATABASE_FILE                 = "\\database.txt";      
    /// <summary>
    /// Holds the previous file while a new one is downloaded. It is restored when the download
    /// throws and deleted once a download succeeds.
    /// </summary>
    private static string DATABASE_FILE_BKP             = "\\database_bkp.txt";    
    /// <summary>
    /// Rewritten on every InitFromURL call with the load summary and the ids of rejected entries.
    /// </summary>
    private static string DATABASE_FILE_LOG             = "\\database_log.txt";

    #endregion

    #region local - entry classes

    /** \class tDIIADatabase_ManufacturerEntry
    * This class represents a manufacturer entry within the internal DiiA database. It contains only its name.
    */
    public class cDIIADatabase_ManufacturerEntry
    {
      /// <summary>
      /// Name as harmonised during parsing, with escapes resolved but not yet folded to ASCII. It
      /// is also the key used to find an existing manufacturer, so two spellings of one brand give
      /// two entries.
      /// </summary>
      public String m_manufacturer_name;


      /** Constructor of manufacturer entry */
      private cDIIADatabase_ManufacturerEntry()
      {
        m_manufacturer_name = "";
      }

      /** Constructor of manufacturer entry */
      public cDIIADatabase_ManufacturerEntry(String manufacturer_name)
      {
        m_manufacturer_name = manufacturer_name;
      }

      /** Returns this entry as byte string that mimics its serialisation on the DALI Live App. */
      public string ToByteString()
      {
        // Builds one 32-byte row: a C comment line with the raw name, then 24 name bytes padded
        // with zeros, the name length as four little-endian bytes, and four zero bytes.
        // CreateManufacturerFromBytes reads the same layout back.
        string result = "";
        string name = "";
        // An empty or null name still yields a row of 24 zeros with length 0, so the table keeps
        // one row per list entry and product indices stay aligned.
        if (string.IsNullOrEmpty(m_manufacturer_name))
        {
          result += "/* <empty> */\r\n";
        }
        else
        {
          result += "/* " + m_manufacturer_name + " */\r\n";
          name = m_manufacturer_name;
          // The name is folded to ASCII here because the row stores one byte per character.
          name = cDIIADatabase.HarmonizeString(name, for_ascii_export:true);
          // Truncation keeps at most 23 characters, so the 24th name byte is always a zero
          // terminator. For example, a 30-character name becomes its first 20 characters plus
          // "...", 23 characters in all.
          if (name.Length > 24 - 1)
          {
            name = name.Substring(0, 24 - 1 - 3);
            name += "...";
          }
        }
        result += "{ ";

        int char_cnt = 0;
        for (char_cnt = 0; char_cnt < 24; char_cnt++)
        {
          if (char_cnt < name.Length)
          {
            // The cast keeps only the low 8 bits of each character. After the ASCII fold above,
            // most characters are already below 128.
            result += ((byte)name[char_cnt]).ToString() + ",";
          }
          else
          {
            result += "0,";
          }
        }
        // The length is written least significant byte first; a 23-character name gives
        // "23,0,0,0,".
        result += "  " + ((name.Length >> 0) & 0xff).ToString() + "," + ((name.Length >> 8) & 0xff).ToString() + "," + ((name.Length >> 16) & 0xff).ToString() + "," + ((name.Length >> 24) & 0xff).ToString() + ",";
        result += "  0,0,0,0},\r\n";
        return result;
      }
    }


    /** \class tDIIADatabase_ProductEntry
    * This class represents a product entry within the internal DiiA database. It contains its GTIN,
    * its manufacturer index (as an index to the manufacturer table), its product name and the certification
    * flag.
    */
    public class cDIIADatabase_ProductEntry : IComparable
    {
      /// <summary>
      /// Sort key and lookup key. After a download parse the product list is sorted by this value
      /// so GetProductFromGTIN can search it by halving.
      /// </summary>
      public UInt64 m_gtin;
      /// <summary>
      /// Position of the brand in m_database_manufacturer. It stays valid because that list is only
      /// appended to between clears.
      /// </summary>
      public UInt16 m_manufacturer_index;
      /// <summary>
      /// Bit 0 marks a certified product. CreateProductFromString sets only that bit.
      /// </summary>
      public Byte m_certification_flags;
      public String m_product_name;


      /** Constructor of product */
      private cDIIADatabase_ProductEntry()
      {
        m_gtin = 0;
        m_manufacturer_index = 0;
        m_certification_flags = 0;
        m_product_name = "";
      }

      /** Constructor of product */
      public cDIIADatabase_ProductEntry(UInt64 gtin, UInt16 manufacturer_index, Byte flags, String product_name)
      {
        m_gtin = gtin;
        m_manufacturer_index = manufacturer_index;
        m_certification_flags = flags;
        m_product_name = product_name;
      }

      /** Returns if this is a certified product. */
      public bool IsCertified()
      {
        // Only bit 0 is tested, so flags 0x03 and 0x01 both report certified, while 0x02 does not.
        if ((m_certification_flags & 0x01) != 0) return true;
        return false;
      }

      /** Required for sorting operations - compares GTINs of products. */
      public int CompareTo(Object obj)
      {
        // A null argument compares as smaller, so this entry sorts after it.
        if (obj == null) return 1;

        cDIIADatabase_ProductEntry other = obj as cDIIADatabase_ProductEntry;
        if (other != null)
          return this.m_gtin.CompareTo(other.m_gtin);
        // Sorting a list that holds only product entries never reaches this throw.
        throw new ArgumentException("Object is not a product entry!");
      }

      /** Returns this entry as byte string that mimics its serialisation on the DALI Live App. */
      public string ToByteString()
      {
        // Builds one 40-byte row: GTIN (8 bytes), manufacturer index (2), flags (1), a zero pad
        // byte, 24 name bytes and the name length (4), all little-endian. CreateProductFromBytes
        // decodes the same offsets.
        string result = "";
        string name = "";
        if (string.IsNullOrEmpty(m_product_name))
        {
          // An empty name still emits a full row, so row positions keep matching list positions.
          result += "/* " + m_gtin.ToString() + ", " + m_manufacturer_index.ToString() + ", " + m_certification_flags.ToString() + ", <empty> */\r\n";       
        }
        else
        {
          result += "/* " + m_gtin.ToString() + ", " + m_manufacturer_index.ToString() + ", " + m_certification_flags.ToString() + ", " + m_product_name + " */\r\n";
          name = m_product_name;
          // Stored names are harmonised again, this time with ASCII folding, before they are
          // turned into bytes.
          name = cDIIADatabase.HarmonizeString(name, for_ascii_export: true);
          // Same 23-character limit as manufacturer rows. The name starts at row offset 12, so
          // offset 12 plus the length is at most 35 and is always zero; CreateProductFromBytes
          // stops there before reaching the length bytes.
          if (name.Length > 24 - 1)
          {
            name = name.Substring(0, 24 - 1 - 3);
            name += "...";
          }
        }

        result += "{ ";
        // Example: GTIN 258 (0x0102) is written as "2,1,0,0,0,0,0,0,".
        result += "  " + ((m_gtin >> 0) & 0xff).ToString() + "," + ((m_gtin >> 8) & 0xff).ToString() + "," + ((m_gtin >> 16) & 0xff).ToString() + "," + ((m_gtin >> 24) & 0xff).ToString() + "," + ((m_gtin >> 32) & 0xff).ToString() + "," + ((m_gtin >> 40) & 0xff).ToString() + "," + ((m_gtin >> 48) & 0xff).ToString() + "," + ((m_gtin >> 56) & 0xff).ToString() + ",";
        result += "  " + ((m_manufacturer_index >> 0) & 0xff).ToString() + "," + ((m_manufacturer_index >> 8) & 0xff).ToString() + ",";
        result += "  " + ((m_certification_flags >> 0) & 0xff).ToString() + ",";
        // Pad byte at offset 11, which CreateProductFromBytes skips.
        result += "  0,";
        // ASCII encoding replaces any character outside ASCII with '?', so every name byte is
        // below 128.
        byte[] name_bytes = System.Text.Encoding.ASCII.GetBytes(name);
        int char_cnt = 0;
        for(char_cnt=0; char_cnt< 24; char_cnt++)
        {
          if (char_cnt < name_bytes.Length)
          {
            result += name_bytes[char_cnt].ToString() + ",";
          }
          else
          {
            result += "0,";
          }              
        }
        // Name length in four little-endian bytes, at offsets 36 to 39 of the 40-byte row.
        result += "  " + ((name.Length >> 0) & 0xff).ToString() + ", " + ((name.Length >> 8) & 0xff).ToString() + ", " + ((name.Length >> 16) & 0xff).ToString() + ", " + ((name.Length >> 24) & 0xff).ToString() + "},\r\n";
        return result;
      }
    }

    #endregion

    #region local - variables

    /// <summary>
    /// Set at the end of the first Init. Later calls without force_init return at once; the field
    /// is public, so callers can also clear it.
    /// </summary>
    public static bool m_init_once = false;
    
    /// <summary>
    /// Manufacturer names in the order they were first seen. Products refer into this list by
    /// index.
    /// </summary>
    private static List<cDIIADatabase_ManufacturerEntry> m_database_manufacturer;
    /// <summary>
    /// Product entries, sorted by GTIN after a successful download parse.
    /// </summary>
    private static List<cDIIADatabase_ProductEntry> m_database_products;
    /// <summary>
    /// Milliseconds since the Unix epoch of the last successful download, or the value read from
    /// the embedded resource, or 0 when unknown. GetHardcoded writes it into the generated defines.
    /// </summary>
    private static UInt64 m_timestamp_in_ms;    


    /// <summary>
    /// Counters filled by CreateProductFromString and reset at the start of each InitFromURL. They
    /// end up in the log file and in the comments of the generated C++ text.
    /// </summary>
    private static int m_init_result__malformed_gtin;
    private static int m_init_result__invalid_gtin;
    private static int m_init_result__certfied_gtin;
    private static int m_init_result__number_all_ids;
    private static int m_init_result__unicode_escape_product;
    private static int m_init_result__unicode_escape_manufacturer;


    /// <summary>
    /// Flags describing how the last InitFromURL went. They are read through the properties below
    /// and written to the log file.
    /// </summary>
    private static bool m_init_result__database_loaded_successfully;
    private static bool m_init_result__database_backup_is_used;
    private static bool m_init_result__database_is_new;
    private static bool m_init_result__database_download_is_used;
    private static bool m_init_result__database_download_is_ok;


    /// <summary>
    /// Reflects only the download-file parse; it stays false when Init fell back to the embedded
    /// table.
    /// </summary>
    public static bool InitResult_LoadedSuccessfully
    {
      get { return m_init_result__database_loaded_successfully; }
    }
    public static bool InitResult_DBDownloadSuccessfully
    {
      // True only when a download was attempted and finished without an exception.
      get { return m_init_result__database_download_is_used && m_init_result__database_download_is_ok; }
    }
    public static bool InitResult_DBIsNew
    {
      // Also requires the downloaded file to differ in MD5 from the previous file, or no previous
      // file to have existed.
      get { return m_init_result__database_download_is_used && m_init_result__database_download_is_ok && m_init_result__database_is_new; }
    }
    #endregion

    #region local - init functions

    /** Initialisation functions inits the database */
    public static void Init(bool force_init, bool download_from_internet, string local_config_path = null)
    {
      // Without force_init, a second call does nothing and keeps the tables from the first call.
      if(force_init == false)
      {
        if (m_init_once == true) return;
      }

      // A null or empty path keeps the current prefix.
      if(!string.IsNullOrEmpty(local_config_path))
      {
        LOCAL_CONFIG_PATH = local_config_path;
      }

      // load from url and download file
      if(InitFromURL(download_from_internet) == false)
      {
        // if failed call init hardcoded
        InitHardcoded();
      }

      // Set even when both sources failed, so empty tables stay in place until a forced Init.
      m_init_once = true;
    }


    /** Loads the database from the url file */
    private static bool InitFromURL(bool download_from_internet)
    {
      // Handle returned by cLoadingHandler.StartLoading. It is passed to SetPreloadComplete after
      // the download stage and to SetLoadingComplete at the end.
      int loading_handler = -1;
      // The lists are created on first use and cleared every time, so a failed parse leaves them
      // empty rather than holding stale data. InitHardcoded then refills them.
      if (m_database_manufacturer == null) m_database_manufacturer = new List<cDIIADatabase_ManufacturerEntry>();
      if (m_database_products == null) m_database_products = new List<cDIIADatabase_ProductEntry>();
      m_database_manufacturer.Clear();
      m_database_products.Clear();

      // clear results
      m_init_result__database_loaded_successfully = false;
      // All flags and counters are reset so the properties and the log describe this call only.
      m_init_result__database_backup_is_used = false;
      m_init_result__database_is_new = false;
      m_init_result__database_download_is_used = false;
      m_init_result__database_download_is_ok = false;
      m_init_result__malformed_gtin = 0;
      m_init_result__invalid_gtin = 0;
      m_init_result__certfied_gtin = 0;
      m_init_result__number_all_ids = 0;
      m_init_result__unicode_escape_product = 0;
      m_init_result__unicode_escape_manufacturer = 0;

      // create issue structures
      List<String> malformed_issues = new List<string>();
      List<String> invalid_gtin_issues = new List<string>();
      // The issue lists are local and only feed the log file.
      List<String> unicdode_issues = new List<string>();

      // clear variable
      m_timestamp_in_ms = 0;


      // 
      // restore database and download the current one
      //
      loading_handler = cLoadingHandler.StartLoading("Retrieving product database", "Loading product database", "Loading product database complete");


      // download and next
      {
        if(download_from_internet)
        {
          // "ok" starts as true and is cleared only if the download throws.
          m_init_result__database_download_is_used = true;
          m_init_result__database_download_is_ok = true;

          System.Net.WebClient wc = new WebClient();
          // The current file is moved to the backup name before downloading. A failed download can
          // then restore it, and a successful one can be compared against it.
          if (File.Exists(LOCAL_CONFIG_PATH + DATABASE_FILE) == true)
          {
            //Backup existing database base storage had no storage problems or broken files.
            cFile.DeleteIfExist(LOCAL_CONFIG_PATH + DATABASE_FILE_BKP);
            cFile.MoveIfExist(LOCAL_CONFIG_PATH + DATABASE_FILE, LOCAL_CONFIG_PATH + DATABASE_FILE_BKP);
          }
          try
          {
            // WebClient.DownloadFile writes the response to the target path and throws on failure,
            // which the catch below turns into download_is_ok = false.
            wc.DownloadFile(DATABASE_URL, LOCAL_CONFIG_PATH + DATABASE_FILE);
            DateTimeOffset min = new DateTimeOffset(System.DateTime.Now);
            // The timestamp is the local clock at download time in whole seconds, clipped to lie
            // between 946684800 and 4102444799 and then scaled to milliseconds. For example,
            // 1700000000 s becomes 1700000000000.
            m_timestamp_in_ms = (UInt64)cNumbers.Clip(min.ToUnixTimeSeconds(), 4102444799, 946684800);
            m_timestamp_in_ms *= 1000;
          }
          catch (Exception)
          {
            m_init_result__database_download_is_ok = false;
            m_timestamp_in_ms = 0;
          }

          // After a good download, the backup is used only for the comparison and is then deleted.
          if (m_init_result__database_download_is_ok == true)
          {
            // If the file is missing despite a download without exceptions, the time of the data
            // is unknown and the timestamp is reset.
            if (File.Exists(LOCAL_CONFIG_PATH + DATABASE_FILE) == true)
            {
              // sanity check .. if file is there .. compare it to the backup
              // if backup does not exist we are online first time and its new
              m_init_result__database_is_new = true;

              // compare hashes to see if something changes
              if (File.Exists(LOCAL_CONFIG_PATH + DATABASE_FILE_BKP) == true)
              {
                // "New" means the content hash differs. Downloading identical content reports not
                // new.
                m_init_result__database_is_new = (cFile.CompareMD5(LOCAL_CONFIG_PATH + DATABASE_FILE, LOCAL_CONFIG_PATH + DATABASE_FILE_BKP) == false);
              }
            }
            else
            {              
              m_timestamp_in_ms = 0;
            }
            //anyway remove backup if db is ok .. no matter what
            cFile.DeleteIfExist(LOCAL_CONFIG_PATH + DATABASE_FILE_BKP);
          }
          else
          {
            //Remove possible corrupt database storage
            cFile.DeleteIfExist(LOCAL_CONFIG_PATH + DATABASE_FILE);

            //If this execution is reached, than the download was not complete, but there was no DB before.
            if (File.Exists(LOCAL_CONFIG_PATH + DATABASE_FILE_BKP) == true)
            {
              // Set as soon as a backup exists, before the restore is attempted.
              m_init_result__database_backup_is_used = true;

              //Restore backup
              if (cFile.MoveIfExist(LOCAL_CONFIG_PATH + DATABASE_FILE_BKP, LOCAL_CONFIG_PATH + DATABASE_FILE))
              {
                // A restored backup has no known download time, so the timestamp is 0.
                m_timestamp_in_ms = 0;
              }
            }
          }
        }
        else
        {
          // Without a download, the existing local file is parsed as it is and its age is unknown.
          m_timestamp_in_ms = 0;
        }
      }
      // The download stage is over; parsing follows under the same loading handle.
      cLoadingHandler.SetPreloadComplete(handle: loading_handler);


      //
      // actual import function
      //

      StreamReader file_stream = null;
      try
      {
        // A missing or unreadable file leaves file_stream null. Parsing is then skipped and the
        // method returns false.
        file_stream = new StreamReader(LOCAL_CONFIG_PATH + DATABASE_FILE);
      }
      catch
      {
        file_stream = null;
      }   

      if(file_stream != null)
      {
        // first read global file
        string full_file = "";
        // Lines are joined without separators, so any line breaks in the JSON disappear before the
        // marker search. A read error stops reading, and whatever was read so far is parsed.
        while(file_stream.EndOfStream == false)
        {
          try
          {
            String line = file_stream.ReadLine();
            full_file += line;          
          }
          catch
          {
            break;
          }    
        }

        // The markers match compact JSON with no spaces after colons or commas; reformatted JSON
        // fails the order check below and nothing loads.
        string db_product_start_pattern  = "{\"products\":[";
        string db_ids_start_pattern      = "\"all_ids\":[";
        string db_nr_results_pattern     = "],\"nr_results\":";


        int db_product_start_index = full_file.IndexOf(db_product_start_pattern);
        int db_ids_start_index     = full_file.IndexOf(db_ids_start_pattern);
        int db_nr_results_index    = full_file.IndexOf(db_nr_results_pattern);


        // The three markers must appear in the order products array, then all_ids, then
        // nr_results.
        if (db_product_start_index >= 0 && db_ids_start_index > db_product_start_index && db_nr_results_index > db_ids_start_index)
        {
          // get ids
          String[] string_ids = full_file.Substring(db_ids_start_index + db_ids_start_pattern.Length, db_nr_results_index - (db_ids_start_index + db_ids_start_pattern.Length)).Split(',');
          // Takes the rest of the text except its final character. For example, the tail
          // `],"nr_results":3}` gives "3".
          String string_nr_results = full_file.Substring(db_nr_results_index + db_nr_results_pattern.Length, full_file.Length - 1 - (db_nr_results_index + db_nr_results_pattern.Length)); //cut of trailing '}'
          List<int> list_ids = new List<int>();
          int nr_results = 0;

          // build list
          try
          {
            // Any non-numeric id or count clears everything, which leads to a failed load.
            nr_results = System.Convert.ToInt32(string_nr_results);
            foreach (String id in string_ids)
            {
              list_ids.Add(System.Convert.ToInt32(id));
            }
          }
          catch
          {
            nr_results = 0;
            list_ids.Clear();
          }


          // check that that ids are ok
          if (nr_results > 0 & nr_results == list_ids.Count)
          {
            // if so - we are fine for now
            m_init_result__number_all_ids = list_ids.Count;

            string issue_text = ""; //collect all malformed entries for analysis
            
            // extract product by product ...
            String product_entry_set = full_file.Substring(db_product_start_index + db_product_start_pattern.Length, db_ids_start_index - (db_product_start_index + db_product_start_pattern.Length));
            // search_index only moves forward, so each id is searched for after the end of the
            // previous matched entry.
            int search_index = 0;
            for (int c = 0; c < list_ids.Count; c++)
            {
              // Entry c spans from its own id marker to the start of the next entry's marker; the
              // last entry ends at ,"nr_total": followed by the id count. For ids 5 and 9, entry 5
              // runs from {"id":5 up to, but not including, ,{"id":9.
              string pattern_cur = "{\"id\":" + list_ids[c].ToString();
              string pattern_nex = ",\"nr_total\":" + list_ids.Count.ToString();
              if (c < list_ids.Count - 1) pattern_nex = ",{\"id\":" + list_ids[c + 1].ToString();

              int index_current = product_entry_set.IndexOf(pattern_cur, search_index);
              int index_next = product_entry_set.IndexOf(pattern_nex, search_index);

              // If an id's markers are not found in order, that entry is skipped and search_index
              // stays put, so the next id is searched from the same place.
              if (index_current >= 0 && index_next > index_current)
              {
                String product = product_entry_set.Substring(index_current, index_next - index_current);
                if (!String.IsNullOrEmpty(product))
                {
                  cDIIADatabase_ProductEntry product_entry = null;
                  // CreateProductFromString may append the brand to m_database_manufacturer and
                  // updates the counters and issue lists through the ref parameters.
                  product_entry = CreateProductFromString(product, ref m_database_manufacturer, ref m_init_result__malformed_gtin, ref malformed_issues, ref m_init_result__invalid_gtin, ref invalid_gtin_issues, ref m_init_result__certfied_gtin, ref m_init_result__unicode_escape_product, ref m_init_result__unicode_escape_manufacturer, ref unicdode_issues);
                  if (product_entry != null)
                  {
                    m_database_products.Add(product_entry);
                  }
                  else
                  {
                    issue_text += product + "\r\n";
                  }
                }
                // The next search starts at the separator before the next entry, which is where
                // that entry's marker begins.
                search_index = index_next;
              }
            }

            // sanity check
            if (m_database_products.Count > 0)
            {
              // Sorting by CompareTo, meaning by GTIN, is what GetProductFromGTIN's halving search
              // requires. Duplicate GTINs are both kept, and the lookup returns whichever one it
              // reaches.
              m_database_products.Sort();
              // Success needs only one parsed product, even if other entries were rejected.
              m_init_result__database_loaded_successfully = true;
            }
          }
        }
        file_stream.Close();
      }

      // The timestamp is kept only when the table actually loaded from the file.
      if(m_init_result__database_loaded_successfully == false)
      {
        // can happen if db is broken
        m_timestamp_in_ms = 0;
      }

      // add import result to file for debugging purpose
      string file_text = "";
      // The log starts with the local clock time, followed by the result flags and the counters
      // with their issue ids.
      file_text = cTime.GetClockTimeNowString(cTime.DEFAULT_TIME_FORMAT) + "\r\n";
      file_text += "db loaded successfully = " + m_init_result__database_loaded_successfully.ToString() + "\r\n";
      file_text += "db is new = " + m_init_result__database_is_new.ToString() + "\r\n";
      file_text += "db backup used = " + m_init_result__database_backup_is_used.ToString() + "\r\n";
      file_text += "db download is used = " + m_init_result__database_download_is_used.ToString() + "\r\n";
      file_text += "db download is ok = " + m_init_result__database_download_is_ok.ToString() + "\r\n";
      file_text += "\r\n";
      file_text += "num of all products = " + m_init_result__number_all_ids.ToString() + "\r\n";
      file_text += "num of valid products = " + m_database_products.Count.ToString() + "\r\n";
      file_text += "num of manufacturer = " + m_database_manufacturer.Count.ToString() + "\r\n";
      file_text += "num of invalid gtin = " + m_init_result__invalid_gtin.ToString() + "\r\n";
      foreach (String issue in invalid_gtin_issues)
      {
        file_text += issue + "\r\n";
      }
      file_text += "num of malformed gtin = " + m_init_result__malformed_gtin.ToString() + "\r\n";
      foreach (String issue in malformed_issues)
      {
        file_text += issue + "\r\n";
      }
      file_text += "num of certified gtin = " + m_init_result__certfied_gtin.ToString() + "\r\n";
      file_text += "num of unicode escape product = " + m_init_result__unicode_escape_product.ToString() + "\r\n";
      file_text += "num of unicode escape manufacturer = " + m_init_result__unicode_escape_manufacturer.ToString() + "\r\n";
      foreach (String issue in unicdode_issues)
      {
        file_text += issue + "\r\n";
      }
      try
      {
        // The log is rewritten every call. Write errors are swallowed and do not affect the return
        // value.
        cFile.DeleteIfExist(LOCAL_CONFIG_PATH + DATABASE_FILE_LOG);
        File.WriteAllText(LOCAL_CONFIG_PATH + DATABASE_FILE_LOG, file_text);
      }
      catch
      {
      }


      // Closes the loading handle opened at the start.
      cLoadingHandler.SetLoadingComplete(loading_handler, 500);
      // A false return makes Init fall back to InitHardcoded.
      return m_init_result__database_loaded_successfully;
    }


    /** Creates an entry of type product from its byte string value of size 40. The byte array has to be ASCII(!) encoded. */
    private static cDIIADatabase_ProductEntry CreateProductFromBytes(params byte[] byte_params)
    {
      // Null or short arrays (under 40 bytes) give null; bytes beyond 40 are ignored.
      if (byte_params == null) return null;
      if (byte_params.Length < 40) return null;
      UInt64 gtin;
      UInt16 manufacturer_index;
      Byte flags;
      string product_name = "";

      // Bytes 0 to 7 form the GTIN, least significant first; {2,1,0,0,0,0,0,0} gives 258.
      gtin = (UInt64)byte_params[0] |
             ((UInt64)byte_params[1] << 8) |
             ((UInt64)byte_params[2] << 16) |
             ((UInt64)byte_params[3] << 24) |
             ((UInt64)byte_params[4] << 32) |
             ((UInt64)byte_params[5] << 40) |
             ((UInt64)byte_params[6] << 48) |
             ((UInt64)byte_params[7] << 56);

      // Bytes 8 and 9 form the manufacturer index, low byte first.
      manufacturer_index = (UInt16)((UInt16)byte_params[8] | ((UInt16)byte_params[9] << 8));

      // Byte 10 holds the flags; byte 11 is the pad and is not read.
      flags = (Byte)byte_params[10];

      // The name is read from offset 12 up to the first zero byte. Each byte becomes the character
      // with the same code.
      for (int c = 12; c < byte_params.Length && c < 40; c++)
      {
        //Is the string closed?
        if (byte_params[c] == 0) break;
        product_name += System.Convert.ToChar(byte_params[c]);
      }
      return new cDIIADatabase_ProductEntry(gtin, manufacturer_index, flags, product_name);
    }

    #endregion

    #region local - parser and decoder functions


    private static string HarmonizeString(string input, bool for_ascii_export = false)
    {
      // Null or empty input is returned unchanged.
      if (String.IsNullOrEmpty(input)) return input;

      // The table runs only when an escape is present. Codes not listed stay as escape text and
      // are counted later by CreateProductFromString.
      if(input.Contains("\\u"))
      {
        // Several codes can map to one replacement; here each listed code becomes a plain space.
        cStrings.ReplaceUnicodes(ref input, " ", new string[] { "00a0", "2000", "2001", "2002", "2003", "2004", "2005", "2006", "2007", "2008", "2009", "200a" });
        cStrings.ReplaceUnicodes(ref input, "-", new string[] { "2010", "2011", "2012", "2013", "2014", "2015" });
        cStrings.ReplaceUnicodes(ref input, "'", new string[] { "2018", "2019", "201b", "2032", "2035" });
        cStrings.ReplaceUnicodes(ref input, ",", new string[] { "201a" });
        cStrings.ReplaceUnicodes(ref input, "\"", new string[] { "201c", "201d", "201f", "2033", "2036" });
        cStrings.ReplaceUnicode(ref input, "2024", ".");
        // Some codes expand to several characters, such as "2026" becoming "...".
        cStrings.ReplaceUnicode(ref input, "2025", "..");
        cStrings.ReplaceUnicode(ref input, "2026", "...");
        cStrings.ReplaceUnicode(ref input, "ff08", "(");
        cStrings.ReplaceUnicode(ref input, "ff09", ")");
        cStrings.ReplaceUnicode(ref input, "00d7", "x");
        // Roman numeral codes become letter sequences, for example "2163" becomes "IV".
        cStrings.ReplaceUnicode(ref input, "2160", "I");
        cStrings.ReplaceUnicode(ref input, "2161", "II");
        cStrings.ReplaceUnicode(ref input, "2162", "III");
        cStrings.ReplaceUnicode(ref input, "2163", "IV");
        cStrings.ReplaceUnicode(ref input, "2164", "V");
        cStrings.ReplaceUnicode(ref input, "2165", "VI");
        cStrings.ReplaceUnicode(ref input, "2166", "VII");
        cStrings.ReplaceUnicode(ref input, "2167", "VIII");
        cStrings.ReplaceUnicode(ref input, "2168", "IX");
        cStrings.ReplaceUnicode(ref input, "2169", "X");
        cStrings.ReplaceUnicode(ref input, "216a", "XI");
        cStrings.ReplaceUnicode(ref input, "216b", "XII");
        cStrings.ReplaceUnicode(ref input, "216c", "L");
        cStrings.ReplaceUnicode(ref input, "216d", "C");
        cStrings.ReplaceUnicode(ref input, "216e", "D");
        cStrings.ReplaceUnicode(ref input, "216f", "M");
        cStrings.ReplaceUnicode(ref input, "2122", "TM");
        // Greek and accented letters are kept as real characters here; only the ASCII step below
        // folds them.
        cStrings.ReplaceUnicode(ref input, "03b1", "α");
        cStrings.ReplaceUnicode(ref input, "03b2", "β");
        cStrings.ReplaceUnicode(ref input, "03b3", "γ");
        cStrings.ReplaceUnicode(ref input, "03b4", "δ");
        cStrings.ReplaceUnicode(ref input, "03bc", "µ");
        cStrings.ReplaceUnicode(ref input, "00b5", "µ");
        cStrings.ReplaceUnicode(ref input, "03c0", "π");
        cStrings.ReplaceUnicode(ref input, "039a", "Δ");
        cStrings.ReplaceUnicode(ref input, "03a9", "Ω");
        cStrings.ReplaceUnicode(ref input, "00b0", "°");
        cStrings.ReplaceUnicode(ref input, "015f", "ş");
        cStrings.ReplaceUnicode(ref input, "0142", "ł");
        cStrings.ReplaceUnicode(ref input, "00df", "ß");
        cStrings.ReplaceUnicode(ref input, "00e0", "à");
        cStrings.ReplaceUnicode(ref input, "00e1", "á");
        cStrings.ReplaceUnicode(ref input, "00e2", "â");
        cStrings.ReplaceUnicode(ref input, "00e4", "ä");
        cStrings.ReplaceUnicode(ref input, "00e8", "è");
        cStrings.ReplaceUnicode(ref input, "00e9", "é");
        cStrings.ReplaceUnicode(ref input, "00ea", "ê");
        cStrings.ReplaceUnicode(ref input, "00f2", "ò");
        cStrings.ReplaceUnicode(ref input, "00f3", "ó");
        cStrings.ReplaceUnicode(ref input, "00f4", "ô");
        cStrings.ReplaceUnicode(ref input, "00f6", "ö");
        cStrings.ReplaceUnicode(ref input, "00f9", "ù");
        cStrings.ReplaceUnicode(ref input, "00fa", "ú");
        cStrings.ReplaceUnicode(ref input, "00fb", "û");
        cStrings.ReplaceUnicode(ref input, "00fc", "ü");
        cStrings.ReplaceUnicode(ref input, "00c0", "À");
        cStrings.ReplaceUnicode(ref input, "00c1", "Á");
        cStrings.ReplaceUnicode(ref input, "00c2", "Â");
        cStrings.ReplaceUnicode(ref input, "00c4", "Ä");
        cStrings.ReplaceUnicode(ref input, "00c8", "È");
        cStrings.ReplaceUnicode(ref input, "00c9", "É");
        cStrings.ReplaceUnicode(ref input, "00ca", "Ê");
        cStrings.ReplaceUnicode(ref input, "00d2", "Ò");
        cStrings.ReplaceUnicode(ref input, "00d3", "Ó");
        cStrings.ReplaceUnicode(ref input, "00d4", "Ô");
        cStrings.ReplaceUnicode(ref input, "00d6", "Ö");
        cStrings.ReplaceUnicode(ref input, "00d9", "Ù");
        cStrings.ReplaceUnicode(ref input, "00da", "Ú");
        cStrings.ReplaceUnicode(ref input, "00db", "Û");
        cStrings.ReplaceUnicode(ref input, "00dc", "Ü");
        cStrings.ReplaceUnicode(ref input, "00a9", "©");
        cStrings.ReplaceUnicode(ref input, "00ae", "®");
      }

      if (input.Contains("\\/"))
      {
        // JSON may write "/" as "\/"; this turns it back into "/".
        cStrings.Replace(ref input, "\\/", "/");
      }

      if (input.Contains("\\\\"))
      {
        // A doubled backslash becomes a single one.
        cStrings.Replace(ref input, "\\\\", "\\");
      }


      if (for_ascii_export == true)
      {
        cStrings.Replace(ref input, "α", "a");
        cStrings.Replace(ref input, "β", "b");
        cStrings.Replace(ref input, "γ", "g");
        cStrings.Replace(ref input, "δ", "d");
        cStrings.Replace(ref input, "µ", "u");
        cStrings.Replace(ref input, "π", "pi");
        // Some symbols are dropped entirely, so "10°" becomes "10".
        cStrings.Replace(ref input, "Δ", "");
        cStrings.Replace(ref input, "Ω", "");
        cStrings.Replace(ref input, "°", "");        
        cStrings.Replace(ref input, "ş", "s");
        cStrings.Replace(ref input, "ł", "l");
        cStrings.Replace(ref input, "ß", "ss");

        cStrings.Replace(ref input, "à", "a");
        cStrings.Replace(ref input, "á", "a");
        cStrings.Replace(ref input, "â", "a");
        // Umlauts expand to two letters, so folded names can grow past 23 characters and then be
        // truncated by ToByteString.
        cStrings.Replace(ref input, "ä", "ae");
        cStrings.Replace(ref input, "è", "e");
        cStrings.Replace(ref input, "é", "e");
        cStrings.Replace(ref input, "ê", "e");
        cStrings.Replace(ref input, "ò", "o");
        cStrings.Replace(ref input, "ó", "o");
        cStrings.Replace(ref input, "ô", "o");
        cStrings.Replace(ref input, "ö", "oe");
        cStrings.Replace(ref input, "ù", "u");
        cStrings.Replace(ref input, "ú", "u");
        cStrings.Replace(ref input, "û", "u");
        cStrings.Replace(ref input, "ü", "ue");
        cStrings.Replace(ref input, "À", "A");
        cStrings.Replace(ref input, "Á", "A");
        cStrings.Replace(ref input, "Â", "A");
        cStrings.Replace(ref input, "Ä", "Ae");
        cStrings.Replace(ref input, "È", "E");
        cStrings.Replace(ref input, "É", "E");
        cStrings.Replace(ref input, "Ê", "E");
        cStrings.Replace(ref input, "Ò", "O");
        cStrings.Replace(ref input, "Ó", "O");
        cStrings.Replace(ref input, "Ô", "O");
        cStrings.Replace(ref input, "Ö", "Oe");
        cStrings.Replace(ref input, "Ù", "U");
        cStrings.Replace(ref input, "Ú", "U");
        cStrings.Replace(ref input, "Û", "U");
        cStrings.Replace(ref input, "Ü", "Ue");
        // Symbols become bracketed ASCII, which also lengthens the name.
        cStrings.Replace(ref input, "©", "(c)");
        cStrings.Replace(ref input, "®", "(R)");
      }

      // Trimming comes last, so spaces produced at either end by the replacements above are
      // removed too.
      input = input.Trim();

      return input;
    }

    /** Parses a product entry with the help of a manufacturer index table.*/
    private static cDIIADatabase_ProductEntry CreateProductFromString(String product,
                                                                      ref List<cDIIADatabase_ManufacturerEntry> manufacturer_list,
                                                                      ref int malformed_gtin,
                                                                      ref List<String> malformed_gtin_issues,
                                                                      ref int invalid_gtin,
                                                                      ref List<String> invalid_gtin_issues,
                                                                      ref int certified_gtin,
                                                                      ref int unicode_escape_product,
                                                                      ref int unicode_escape_manufacturer,
                                                                      ref List<String> unicode_issues)
    {

      // Empty input or a missing manufacturer list gives null without touching any counter.
      if (String.IsNullOrEmpty(product)) return null;
      if (manufacturer_list == null) return null;

      // Fields are found by their JSON key. A string value is taken up to the next `","`, so it
      // needs to be followed by another string-valued field.
      string id_pattern           = "\"id\":";
      string id_end_pattern       = ",\"";
      string gtin_pattern         = "\"gtin\":\"";
      string brand_pattern        = "\"brand\":\"";
      string status_pattern       = "\"status\":\"";
      string product_name_pattern = "\"name\":\"";
      string end_pattern          = "\",\"";

      // IndexOf returns the first occurrence of each key inside the entry text.
      int index_id = product.IndexOf(id_pattern);
      int index_gtin = product.IndexOf(gtin_pattern);
      int index_brand = product.IndexOf(brand_pattern);
      int index_status = product.IndexOf(status_pattern);
      int index_product_name = product.IndexOf(product_name_pattern);

      // All five keys must be present; otherwise the entry is rejected without counting.
      if (index_id >= 0 && index_gtin >= 0 && index_brand >= 0 && index_status >= 0 && index_product_name >= 0)
      {
        //Add particular start only to start of string
        index_id += id_pattern.Length;
        index_gtin += gtin_pattern.Length;
        index_brand += brand_pattern.Length;
        index_status += status_pattern.Length;
        index_product_name += product_name_pattern.Length;

        //Get end entries
        int index_end_id = product.IndexOf(id_end_pattern, index_id);
        int index_end_gtin = product.IndexOf(end_pattern, index_gtin);
        int index_end_brand = product.IndexOf(end_pattern, index_brand);
        int index_end_status = product.IndexOf(end_pattern, index_status);
        int index_end_product_name = product.IndexOf(end_pattern, index_product_name);

        // used for add-issue-text
        string product_id = "";
        // product_id only labels the issue lists; it stays empty when no end is found.
        if (index_end_id > index_id)
        {
          product_id = product.Substring(index_id, index_end_id - index_id);
        }

        // check zero product id
        // invalid but tolerated 
        if (index_end_gtin == index_gtin)
        {
          // An empty GTIN (`"gtin":""`) is counted and listed here. The check below then fails
          // because the value is empty, so the method returns null.
          invalid_gtin++;
          if (invalid_gtin_issues != null)
          {
            invalid_gtin_issues.Add(product_id);
          }
        }

        // All four values must be non-empty. For example, an empty brand fails here and null is
        // returned without a counter.
        if (index_end_gtin > index_gtin && index_end_brand > index_brand && index_end_status > index_status && index_end_product_name > index_product_name)
        {
          String string_gtin = product.Substring(index_gtin, index_end_gtin - index_gtin);
          // Brand and name are harmonised without ASCII folding; GTIN and status are used raw.
          String string_brand = HarmonizeString(product.Substring(index_brand, index_end_brand - index_brand));
          String string_status = product.Substring(index_status, index_end_status - index_status);
          String string_product_name = HarmonizeString(product.Substring(index_product_name, index_end_product_name - index_product_name));

          //We are aware of the problem that some manufacturers write their brand together with the product name in the product name
          //There is no chance to distinguish between e.g. "D-light RGBW" (where "RGBW" is the product) and "TRILUX Q2 LED" (where 
          //the product is "Q2 LED"). I have not further information about the "BASIS QUALITY LEVEL" and do not want to base
          //anything upon these assumptions.

          UInt64 gtin = 0;
          byte certification_flags = 0x00;
          try
          {
            // Spaces are removed before conversion, so "4 012345 678901" gives 4012345678901.
            // Letters or overflow throw, and the catch leaves the GTIN at 0.
            gtin = System.Convert.ToUInt64(string_gtin.Replace(" ", ""));
            // Any status containing "Certified" sets bit 0. Because the conversion runs first,
            // only entries with a parsable GTIN are counted.
            if (string_status.Contains("Certified"))
            {
              certification_flags |= 0x01;
              certified_gtin++;
            }
            // Spaces in the GTIN are accepted but counted as malformed.
            if(string_gtin.Contains(" "))
            {
              malformed_gtin++;
              if (malformed_gtin_issues != null)
              {
                malformed_gtin_issues.Add(product_id);
              }
            }
          }
          catch
          {
            // On a conversion failure, the flags are cleared and the entry is later counted as
            // invalid.
            gtin = 0;
            certification_flags = 0x00;
          }
          // A GTIN of 0, whether parsed from "0" or left by a failure, rejects the entry.
          if (gtin != 0)
          {
            // add manufacturer if not exist
            int manufacturer_index = -1;
            // Linear search for an exact name match; the cost grows with the number of
            // manufacturers.
            for (int cnt = 0; cnt < manufacturer_list.Count; cnt++)
            {
              if (manufacturer_list[cnt].m_manufacturer_name == string_brand)
              {
                manufacturer_index = cnt;
                break;
              }
            }
            if (manufacturer_index == -1)
            {
              if (string_brand.Contains("\\u"))
              {
                unicode_escape_manufacturer++;
                if (unicode_issues != null) unicode_issues.Add("[" + product_id + "]" + string_brand);
              }
              // A new brand is appended, so its index is the last position.
              manufacturer_list.Add(new cDIIADatabase_ManufacturerEntry(string_brand));
              manufacturer_index = manufacturer_list.Count - 1;
            }

            // check if manufacturer index is valid
            if (manufacturer_index >= 0 && manufacturer_index <= 0xffff)
            {
              // Escapes left after harmonising are counted and listed with the product id.
              if (string_product_name.Contains("\\u"))
              {
                unicode_escape_product++;
                if (unicode_issues != null) unicode_issues.Add("[" + product_id + "]" + string_product_name);
              }
              return new cDIIADatabase_ProductEntry(gtin, (UInt16)manufacturer_index, certification_flags, string_product_name);
            }

          }
          else
          {
            // Counted as invalid but not added to invalid_gtin_issues.
            invalid_gtin++;
          }
        } 
      }
      return null;
    }



    /** Creates an entry of type manufacturer from its byte string value of size 32. The byte array has to be ASCII(!) encoded. */
    private static cDIIADatabase_ManufacturerEntry CreateManufacturerFromBytes(params byte[] byte_params)
    {
      // Needs at least 32 bytes. The name is read from bytes 0 to 27 up to the first zero; the
      // length bytes at 24 to 27 are reached only if the 24 name bytes hold no zero.
      if (byte_params == null) return null;
      if (byte_params.Length < 32) return null;
      string manufacturer_name = "";

      for (int c = 0; c < byte_params.Length && c < 28; c++)
      {
        //Is the string closed?
        if (byte_params[c] == 0) break;
        // Each byte becomes the character with the same code.
        manufacturer_name += System.Convert.ToChar(byte_params[c]);
      }
      return new cDIIADatabase_ManufacturerEntry(manufacturer_name);
    }

    #endregion

    #region local - init hardcoded

    /** Initialised the hard-coded version of the internal database on DALI Live App. */
    private static void InitHardcoded()
    {
      // Clearing the lists means the fallback never mixes with entries from a partial download
      // parse.
      if (m_database_manufacturer == null) m_database_manufacturer = new List<cDIIADatabase_ManufacturerEntry>();
      if (m_database_products == null) m_database_products = new List<cDIIADatabase_ProductEntry>();
      m_database_manufacturer.Clear();
      m_database_products.Clear();

      StreamReader file_stream = null;

      // The resource name is the assembly name plus a fixed suffix. If no resource has that name
      // the stream is null and the tables stay empty.
      String file_name = Assembly.GetExecutingAssembly().GetName().Name + ".Resources.DALILiveApp_Database.cpp";
      try
      {
        Stream input_stream = (Assembly.GetExecutingAssembly().GetManifestResourceStream(file_name));
        // GetManifestResourceStream returns null when no resource has that name.
        if (input_stream != null)
        {
          file_stream = new StreamReader(input_stream);
        }
      }
      catch
      {
        file_stream = null;
      }

      if (file_stream != null)
      {
        // Null until a table declaration line is seen, so rows inside the header array are
        // ignored. False means manufacturer rows follow, true means product rows follow.
        bool? manufacturer_flag = null;
        bool is_eof = false;
        while (!is_eof)
        {
          String line = file_stream.ReadLine();
          if (line != null)
          {
            // For example, "#define DEFAULT_DATABASE_TIMESTAMP  1700000000000ull" becomes
            // "1700000000000" after removing the define name, the suffix and the spaces.
            if (line.Contains("#define DEFAULT_DATABASE_TIMESTAMP"))
            {
              line = line.Replace("#define DEFAULT_DATABASE_TIMESTAMP", "");
              line = line.Replace("ull", "");
              line = line.Replace(" ", "");
              try
              {
                m_timestamp_in_ms = System.Convert.ToUInt64(line);
              }
              catch
              {
                m_timestamp_in_ms = 0;
              }
            }
            else if (line.Contains("ROM_DATABASE2 const unsigned char m_database_manfacturer_table"))
            {
              // These declaration texts must match the lines GetHardcoded writes, or no row is
              // read.
              manufacturer_flag = false;
            }
            else if (line.Contains("ROM_DATABASE3 const unsigned char m_database_products_table"))
            {
              manufacturer_flag = true;
            }
            else if (line.StartsWith("{") && line.EndsWith("},") && manufacturer_flag != null)
            {
              // Strips the leading "{" and the trailing "},". The space removal that follows turns
              // "{ 65,66,0}," into "65,66,0".
              line = line.Substring(1, line.Length - 3);
              line = line.Replace(" ", "");
              // A line cArrayConvert cannot convert comes back as null and is skipped.
              byte[] bytes = cArrayConvert.ToArray(line, ",", false, false);
              if (bytes != null)
              {
                if (manufacturer_flag == false)
                {
                  // Rows shorter than 32 bytes are rejected by the length check.
                  cDIIADatabase_ManufacturerEntry entry = CreateManufacturerFromBytes(bytes);
                  if (entry != null)
                  {
                    //Is init of hardcoded database, thus we do not test for "<empty>"
                    m_database_manufacturer.Add(entry);
                  }
                }
                else
                {
                  cDIIADatabase_ProductEntry entry = CreateProductFromBytes(bytes);
                  if (entry != null)
                  {
                    // Entries are added in file order without sorting. GetProductFromGTIN
                    // therefore relies on the resource being in ascending GTIN order, as
                    // GetHardcoded writes it from a sorted list.
                    m_database_products.Add((entry));
                  }
                }
              }
            }
          }
          else
          {
            // ReadLine returns null at the end of the stream.
            is_eof = true;
          }
        }
      }

    }

    #endregion

    #region local - generate c-file for dali live app

    /** Returns the database stored within this navigator software as CPP file content that could directly be used on DALI Live App. */
    public static string GetHardcoded()
    {
      // Produces the C++ text that InitHardcoded can read back: defines, a 512-byte header array
      // and two tables with one row per list entry in list order. The lists must exist, so Init
      // has to run first.
      string result = "";
      // The "ull" suffix is removed again when InitHardcoded reads this line.
      result += "#define DEFAULT_DATABASE_TIMESTAMP                      " + m_timestamp_in_ms.ToString() + "ull\r\n";
      result += "#define DEFAULT_DATABASE_NUM_MANUFACTURER               " + m_database_manufacturer.Count.ToString() + "\r\n";
      result += "#define DEFAULT_DATABASE_NUM_PRODUCTS                   " + m_database_products.Count.ToString() + "\r\n";
      result += "\r\n";
      result += "#define DEFAULT_DATABASE_HEADER_START_ADDRESS           (0x08180000)\r\n";
      result += "#define DEFAULT_DATABASE_HEADER_SIZE                    512\r\n";
      result += "\r\n";
      result += "#define DEFAULT_MANUFACTURER_TABLE_START_ADDRESS        (DEFAULT_DATABASE_HEADER_START_ADDRESS+DEFAULT_DATABASE_HEADER_SIZE)\r\n";
      result += "#define DEFAULT_MANUFACTURER_TABLE_SIZE                 (DEFAULT_DATABASE_NUM_MANUFACTURER*tDIIADatabase_ManufacturerEntry::SIZE)\r\n";
      result += "\r\n";
      result += "#define DEFAULT_PRODUCTS_TABLE_START_ADDRESS            (DEFAULT_MANUFACTURER_TABLE_START_ADDRESS+DEFAULT_MANUFACTURER_TABLE_SIZE)\r\n";
      result += "#define DEFAULT_PRODUCTS_TABLE_SIZE                     (DEFAULT_DATABASE_NUM_PRODUCTS*tDIIADatabase_ProductEntry::SIZE)\r\n";
      result += "\r\n";
      result += "\r\n";
      result += "\r\n";
      result += "//TODO: align this variable to start address DATABASE_START\r\n";
      // The header fields take 4+8+4+4+4+4 = 28 bytes, and the 484 zero bytes below pad it to 512.
      result += "ROM_DATABASE1 const unsigned char m_database_header[DEFAULT_DATABASE_HEADER_SIZE] =\r\n";
      result += "{\r\n";
      result += "    CREATE_UINT32_TO_UINT8_FIELD(DEFAULT_DATABASE_VERSION),\r\n";
      result += "    CREATE_UINT64_TO_UINT8_FIELD(DEFAULT_DATABASE_TIMESTAMP),\r\n";
      result += "    CREATE_UINT32_TO_UINT8_FIELD(DEFAULT_DATABASE_NUM_MANUFACTURER),\r\n";
      result += "    CREATE_UINT32_TO_UINT8_FIELD(DEFAULT_DATABASE_NUM_PRODUCTS),\r\n";
      result += "    CREATE_UINT32_TO_UINT8_FIELD(DEFAULT_MANUFACTURER_TABLE_START_ADDRESS),\r\n";
      result += "    CREATE_UINT32_TO_UINT8_FIELD(DEFAULT_PRODUCTS_TABLE_START_ADDRESS),\r\n";
      result += "    ARRAY_INIT_CONTENT(484, 0)\r\n";
      result += "};\r\n";
      result += "\r\n";
      result += "//TODO: align this variable to start address DEFAULT_MANUFACTURER_TABLE_ADDRESS\r\n";
      // This declaration line holds the text InitHardcoded searches for, so changing it breaks
      // reading the output back.
      result += "ROM_DATABASE2 const unsigned char m_database_manfacturer_table[DEFAULT_DATABASE_NUM_MANUFACTURER][tDIIADatabase_ManufacturerEntry::SIZE] =\r\n";
      result += "{\r\n";

      // Row i describes m_database_manufacturer[i], which matches the manufacturer indices stored
      // in the product rows.
      for (int cnt = 0; cnt < m_database_manufacturer.Count; cnt++)
      {
        result += m_database_manufacturer[cnt].ToByteString();
        result += "\r\n";
        result += "\r\n";
      }
      result += "};\r\n";
      result += "\r\n";
      result += "//TODO: align this variable to start address DEFAULT_PRODUCTS_TABLE_ADDRESS\r\n";
      result += "ROM_DATABASE3 const unsigned char m_database_products_table[DEFAULT_DATABASE_NUM_PRODUCTS][tDIIADatabase_ProductEntry::SIZE] =\r\n";
      result += "{\r\n";

      // Rows are written in list order, which is ascending GTIN after a download parse.
      for (int cnt = 0; cnt < m_database_products.Count; cnt++)
      {
        result += m_database_products[cnt].ToByteString();
        result += "\r\n";
        result += "\r\n";
      }
      // The count comments sit inside the product array before its closing brace. InitHardcoded
      // ignores them because they do not start with "{".
      result += "/* number of found entries = " + m_init_result__number_all_ids.ToString() + " */\r\n";
      result += "/* number of certified gtin = " + m_init_result__certfied_gtin.ToString() + " */\r\n";
      result += "/* number of malformed gtin entries = " + m_init_result__malformed_gtin.ToString() + " */\r\n";
      result += "/* number of invalid gtin entries = " + m_init_result__invalid_gtin.ToString() + " */\r\n";
      result += "};\r\n";
      result += "\r\n";
      return result;
    }
    #endregion

    #region local - get functions

    /** Tries to get a certain product entry by its GTIN. If this entry could not be found, empty is returned. */
    public static cDIIADatabase_ProductEntry GetProductFromGTIN(UInt64 gtin)
    {
      // Only the low 48 bits are used, so a value with bit 48 set, such as 0x1000000000001, is
      // searched as 1. Stored GTINs are compared unmasked.
      gtin &= (0xffffffffffff);

      //Sort out invalid GTINs
      if (gtin == 0) return null;
      // The all-ones 48-bit value is rejected like zero.
      if (gtin == (0xffffffffffff)) return null;

      // Init must have run, because the list is created there.
      int database_count = m_database_products.Count;
      if (database_count == 0) return null;
      int lowest_index = 0;
      int highest_index = database_count - 1;

      // Halving search over a list sorted ascending by GTIN. Each pass halves the range, so 33
      // passes cover any list that can fit in an int-indexed List.
      for (uint c = 0; c <= 32; c++)
      {
        //sanity checks
        if (highest_index < 0) highest_index = 0;
        if (highest_index > (database_count - 1)) highest_index = (database_count - 1);
        if (lowest_index < 0) lowest_index = 0;
        if (lowest_index > (database_count - 1)) lowest_index = (database_count - 1);

        if (lowest_index < highest_index)
        {
          // Midpoint rounded down; with indices 0 to 9 it is 4.
          int cur_idx = (highest_index + lowest_index) / 2;
          cDIIADatabase_ProductEntry pc = m_database_products[cur_idx];
          if (pc == null) return null;
          if (pc.m_gtin == gtin) return pc;
          if (pc.m_gtin > gtin)
          {
            //Move upper edge down.
            highest_index = (cur_idx - 1);
          }
          else
          {
            //Move lower edge up.
            lowest_index = (cur_idx + 1);
          }
        }
        else if (lowest_index == highest_index)
        {
          // One candidate is left, so it either matches or the GTIN is absent.
          cDIIADatabase_ProductEntry pc = m_database_products[lowest_index];
          if (pc == null) return null;
          if (pc.m_gtin == gtin) return pc;
          return null;
        }
        else
        {
          //This entry occurs, if the above execution was too often cyclic, what should not happen at all.
          return null;
        }
      }
      // Reached only if the passes run out without a decision.
      return null;
    }


    /** Tries to get the manufacturer entry from a given product entry. */
    public static cDIIADatabase_ManufacturerEntry GetManufacturerFromProduct(cDIIADatabase_ProductEntry product_entry)
    {
      // Null for a null product or an index outside the current manufacturer list. Init must have
      // run so that the list exists.
      if (product_entry != null && product_entry.m_manufacturer_index < m_database_manufacturer.Count)
      {
        return m_database_manufacturer[product_entry.m_manufacturer_index];
      }
      return null;
    }
    #endregion

  }
}
