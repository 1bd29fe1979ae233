using System;
using System.Web.UI.WebControls;
using System.IO;
using System.Web;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Replies "0" for cmd 2 and "1" for cmd 3. Response.End stops the request, so no upload is
        // handled then.
        if (Request.QueryString["access2008_cmd"] != null && Request.QueryString["access2008_cmd"] == "2")
        {
            Response.Write("0");
            Response.End();
        }
        else if (Request.QueryString["access2008_cmd"] != null && Request.QueryString["access2008_cmd"] == "3")
        {
            Response.Write("1");
            Response.End();
        }
        if (Request.Files["Filedata"] != null)
        {
            SaveImages("/upfile/Upload/");
        }
    }

    private void SaveImages(string url)
    {
        System.Web.HttpPostedFile postedFile = Request.Files["Filedata"];

        string fileName = System.IO.Path.GetFileName(postedFile.FileName);
        string ExtensionName;
        System.Random ran;
        int RanNum;
        System.DateTime now;
        string foldername, filename;

        if (fileName != "")
        {
            try
            {
                // With no dot, LastIndexOf gives -1 and Substring throws. The catch then uses the
                // last three characters, so "photo" becomes ".oto".
                ExtensionName = fileName.Substring(fileName.LastIndexOf("."));
            }
            catch (Exception)
            {
                ExtensionName = "." + fileName.Substring(Math.Max(fileName.Length - 3, 0));
            }
            ran = new Random();
            // A number from 1000 to 9999 follows the unpadded date and time in the new name.
            RanNum = ran.Next(9000) + 1000;
            now = System.DateTime.Now;

            foldername = now.Year.ToString() +
                         now.Month.ToString() +
                         now.Day.ToString();
            filename = foldername + now.Hour.ToString() +
                        now.Minute.ToString() +
                        now.Second.ToString();
            fileName = filename + RanNum.ToString() + ExtensionName;
            System.IO.Directory.CreateDirectory(System.Web.HttpContext.Current.Request.PhysicalApplicationPath + url + foldername);

            postedFile.SaveAs(System.Web.HttpContext.Current.Request.PhysicalApplicationPath + "upfile//Upload//" + foldername + "//" + fileName);
            fileName = url + foldername + "/" + fileName;
        }
        // Writes the site path of the saved file, or an empty string when the upload had no name.
        Response.Write(fileName);
    }
}
