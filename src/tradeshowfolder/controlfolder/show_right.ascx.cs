/*
 * Builds the HTML option lists for three dropdowns into public string fields that the markup
 * writes out, and does this only when the request is not a postback. The industry list comes from
 * cached directory rows whose cSuperior has length 4. The country list comes from cached national
 * rows. The month list covers the current year from the current month through December, then
 * January to June of the next year.
 */
using System;
using System.Data;

using System.Web;
using System.Web.UI;


using TT2011.BLL;
using TT2011.WebBaseLib;
namespace EvmeTro.tradeshowfolder.controlfolder
{
    public partial class show_right : System.Web.UI.UserControl
    {
        public string indlist = string.Empty;
        public string loclist = string.Empty;
        public string[] txtMonth = "Jan,Feb,Mar,Apr,May,Jun,Jul,Aug,Sep,Oct,Nov,Dec".Split(',');
        public string localyear;
        public string nextyear;
        public PubFormatter pf = new PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        {
            //避免 OnLoad 之後事件的重複載入
            if (!IsPostBack)
            {
                BindInd();
                BindMonth();
                BindLocal();
            }
        }

        public void BindInd()
        {
            indlist = string.Empty;
            // Each option value is the name passed through FormatUrl1, and the text is the raw
            // name.
            DataTable dt = new B_DirectoryIndustry().GetDsListCache(0, "len(cSuperior)=4", "");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        indlist = indlist + "<option value='" + pf.FormatUrl1(dr["cName"].ToString()) + "'>" + dr["cName"] + "</option>";
                    }
                }
            }
            dt?.Clear();
            dt?.Dispose();
        }


        public void BindMonth()
        {
            int Year = DateTime.Now.Year;
            int month = DateTime.Now.Month;

            // Values take the form year|month. In month 10 the list is Oct with a year marker,
            // then Nov and Dec, and the next-year list always runs from Jan through Jun.
            localyear = "<option value='" + Year + "|" + month + "'>" + txtMonth[month - 1] + " &gt;&gt;" + Year.ToString() + "</option>";
            for (int i = month + 1; i <= 12; i++)
            {
                localyear = localyear + "<option value='" + Year + "|" + i.ToString() + "'>" + txtMonth[i - 1] + "</option>";
            }
            nextyear = "<option value='" + (Year + 1) + "|" + 1 + "'>" + txtMonth[0] + " &gt;&gt;" + (Year + 1).ToString() + "</option>";
            for (int i = 2; i <= 6; i++)
            {
                nextyear = nextyear + "<option value='" + (Year + 1) + "|" + i.ToString() + "'>" + txtMonth[i - 1] + "</option>";
            }
        }


        public void BindLocal()
        {
            loclist = string.Empty;
            DataTable dt = new B_Nationals().GetAllListCache();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each option's value is cReferred and its text is cName.
                        loclist = loclist + "<option value='" + dr["cReferred"].ToString() + "'>" + dr["cName"].ToString() + "</option>";
                    }
                }
            }
            dt.Clear();
            dt.Dispose();
        }
    }
}
