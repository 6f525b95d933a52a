/*
 * Holds a fixed-size two-dimensional grid of cDataGridCell references: Dim0 arrays, each Dim1
 * long. It also holds one header array per dimension, each describing an id, caption, alignment
 * and widths. Setters bounds-check and pad short or null input with nulls. Getters return new
 * lists, so changing a returned list does not change the table. cDataGridView reads these lists to
 * build or update its rows and columns, with either dimension used as columns.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PelvoLia.DataGridView
{
    public class cDataGridHeader
    {
        /// <summary>
        /// The view stores this as the Tag of a column or row header.
        /// </summary>
        public object m_id;
        public string m_name = "";
        public DataGridViewContentAlignment m_header_alignment = DataGridViewContentAlignment.TopCenter;
        /// <summary>
        /// cDataGridView applies this only when it is greater than 0. The default of -1 leaves the
        /// column's minimum alone.
        /// </summary>
        public int m_min_width = -1;
        /// <summary>
        /// A negative value (the default) makes cDataGridView size a new column to all its cells
        /// instead.
        /// </summary>
        public int m_start_width = -1; // 0 = Auto fill, > 0 preset

        public cDataGridHeader(object id, string name)
        {
            m_id = id;
            m_name = name;
        }

        public cDataGridHeader(object id, string name, int min_width, int start_width)
        {
            m_id = id;
            m_name = name;
            m_min_width = min_width;
            m_start_width = start_width;
        }
    }

    public class cDataGridTable
    {
        /// <summary>
        /// The lengths of the two header arrays are the table's dimensions, reported by Dim0 and
        /// Dim1.
        /// </summary>
        private cDataGridHeader[] m_headers_dim0;
        private cDataGridHeader[] m_headers_dim1;
        /// <summary>
        /// One array per Dim0 index, each of length Dim1. Every entry starts as null.
        /// </summary>
        private List<cDataGridCell[]> m_table;        

        public cDataGridTable(int dim0, int dim1) : base()
        {
            // Dimensions below 1 are raised to 1. For example, (0, 5) gives a 1×5 table.
            if(dim0 < 1)
            {
                dim0 = 1;
            }
            if(dim1 < 1)
            {
                dim1 = 1;
            }
            m_headers_dim0 = new cDataGridHeader[dim0];
            m_headers_dim1 = new cDataGridHeader[dim1];
            m_table = new List<cDataGridCell[]>(dim0);
            for(int i=0;i<dim0;i++)
            {
                m_table.Add(new cDataGridCell[dim1]);
            }
        }

        public bool SetCell(int dim0, int dim1, cDataGridCell cell)
        {
            // Out-of-range indices return false and write nothing. A null cell is accepted and
            // clears that slot.
            if(dim0 >= 0 && dim0 < m_table.Count && m_table[dim0] != null && dim1 >= 0 && dim1 < m_table[dim0].Length )
            {
                m_table[dim0][dim1] = cell;
                return true;
            }
            return false;
        }

        public bool SetDim0(int dim0, List<cDataGridCell> cell_list)
        {
            if (dim0 >= 0 && dim0 < m_table.Count && m_table[dim0] != null)
            {
                // Overwrites the whole Dim0 entry. A short list leaves the rest null. For example,
                // Dim1 = 4 with two cells sets slots 2 and 3 to null. Extra items are ignored, and
                // a null list clears the entry.
                for (int i = 0; i < m_table[dim0].Length; i++)
                {
                    cDataGridCell act = null;
                    if(cell_list != null && i < cell_list.Count)
                    {
                        act = cell_list[i];
                    }
                    m_table[dim0][i] = act;
                }
                return true;
            }
            return false;
        }

        public bool SetDim1(int dim1, List<cDataGridCell> cell_list)
        {
            for (int i = 0; i < m_table.Count; i++)
            {
                if (m_table[i] != null)
                {
                    cDataGridCell act = null;
                    // Item i of the list goes to Dim0 index i. Padding with null works as in
                    // SetDim0.
                    if (cell_list != null && i < cell_list.Count)
                    {
                        act = cell_list[i];
                    }
                    // Every array has the same length, so an out-of-range dim1 fails on the first
                    // index before anything is written.
                    if (dim1 >= 0 && dim1 < m_table[i].Length)
                    {
                        m_table[i][dim1] = act;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public bool SetHeadersDim0(List<cDataGridHeader> header_list)
        {
            // Pads with null past the end of the list and ignores extra items. It never fails, so
            // it always returns true. SetHeadersDim1 works the same way.
            for (int i = 0; i < m_headers_dim0.Length; i++)
            {
                cDataGridHeader act = null;
                if (header_list != null && i < header_list.Count)
                {
                    act = header_list[i];
                }
                m_headers_dim0[i] = act;
            }
            return true;
        }

        public bool SetHeadersDim1(List<cDataGridHeader> header_list)
        {
            for (int i = 0; i < m_headers_dim1.Length; i++)
            {
                cDataGridHeader act = null;
                if (header_list != null && i < header_list.Count)
                {
                    act = header_list[i];
                }
                m_headers_dim1[i] = act;
            }
            return true;
        }

        public List<cDataGridCell> GetDim0(int dim0)
        {
            List<cDataGridCell> ret = new List<cDataGridCell>();
            // dim0 is not range-checked, so callers must pass 0 to Dim0 − 1. The List indexer
            // throws otherwise.
            if(m_table[dim0] != null)
            {
                for (int i = 0; i < m_table[dim0].Length; i++)
                {
                    ret.Add(m_table[dim0][i]);
                }
            }
            return ret;
        }

        public List<cDataGridCell> GetDim1(int dim1)
        {
            List<cDataGridCell> ret = new List<cDataGridCell>();
            for(int i=0;i<m_table.Count;i++)
            {
                if(m_table[i] != null)
                {
                    // A dim1 at or past the array length yields null for that entry, so the result
                    // always has Dim0 items.
                    if(dim1 < m_table[i].Length)
                    {
                        ret.Add(m_table[i][dim1]);
                    }
                    else
                    {
                        ret.Add(null);
                    }
                }
                else
                {
                    ret.Add(null);
                }
            }
            return ret;
        }

        public List<cDataGridHeader> GetDim0Header()
        {
            List<cDataGridHeader> ret = new List<cDataGridHeader>();
            for(int i=0;i<m_headers_dim0.Length;i++)
            {
                ret.Add(m_headers_dim0[i]);
            }
            return ret;
        }

        public List<cDataGridHeader> GetDim1Header()
        {
            List<cDataGridHeader> ret = new List<cDataGridHeader>();
            for (int i = 0; i < m_headers_dim1.Length; i++)
            {
                ret.Add(m_headers_dim1[i]);
            }
            return ret;
        }

        public int Dim0 
        {
            get { return m_headers_dim0.Length; }
        }

        public int Dim1
        {
            get { return m_headers_dim1.Length; }
        }
    }
}
