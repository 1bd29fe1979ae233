//页面输出类
public class my_html
{
    //搜索条件
    public string search;
}
