/*
 * Read helpers for the public pages. They return vote options, company pages, news, products and
 * image links, and they increment vote counts. Column names are built from the language suffix
 * returned by returnLanguage, and values are passed as positional ? parameters through Fill or
 * DB.Execute.
 */
using System;
using System.Data;
using System.Data.OleDb;

/// <summary>
/// 前台公共数据
/// </summary>
public static class Opreat
{
    //站点语言对应的字段后缀
    public static string returnLanguage()
    {
        // The suffix always selects the _c columns, so lan "c" reads title_c or mc_c.
        return "c";
    }

    private static DataSet Fill(string sql, params object[] values)
    {
        // The adapter opens and closes the connection itself. The parameters are added in the same
        // order as the ? marks.
        OleDbDataAdapter da = new OleDbDataAdapter(sql, DB.CreatCon());
        foreach (object value in values)
        {
            da.SelectCommand.Parameters.AddWithValue("?", value);
        }
        DataSet ds = new DataSet();
        da.Fill(ds, "t1");
        return ds;
    }

    public static DataView ReturnVote(int pollId)
    {
        // Options come back in ascending id order, so they appear in the order they were added.
        return Fill("select id,voteName_c,[sum] from vote2 where voteid=? order by id", pollId).Tables[0].DefaultView;
    }

    public static bool addvote(string optionId)
    {
        try
        {
            // True when an option row was incremented. A non-numeric id or any database error
            // gives false.
            return DB.Execute("update vote2 set [sum]=[sum]+1 where id=?", Convert.ToInt32(optionId)) > 0;
        }
        catch
        {
            return false;
        }
    }

    public static DataView ReturnCom()
    {
        return DB.Return_ds("select id,about_c from Company_info").Tables[0].DefaultView;
    }

    public static DataSet ReturnCom(string id)
    {
        return Fill("select about_c,content_c from Company_info where id=?", Convert.ToInt32(id));
    }

    public static DataView ReturnNews(string lan, string n, string classId)
    {
        int id = Convert.ToInt32(classId);
        // Converting n to an integer keeps the TOP count numeric. The class id is passed twice
        // because each ? is filled by position, so one value matches either class1 or class2.
        return Fill("select top " + Convert.ToInt32(n) + " id,title_" + lan + " as title,addtime from News where class1=? or class2=? order by id desc", id, id).Tables[0].DefaultView;
    }

    public static DataView ReturnProc(string lan, string n)
    {
        // Only products with p_index=1 are returned, newest first.
        return Fill("select top " + Convert.ToInt32(n) + " id,mc_" + lan + " as mc,[image] from procduct where p_index=1 order by id desc").Tables[0].DefaultView;
    }

    public static DataView ReturnLinkImage(int n)
    {
        return Fill("select top " + n + " id,link,webName,ImageUrl from link where [type]=1 and [check]=1 and [index]=1 order by id desc").Tables[0].DefaultView;
    }
}
