// Stand-in for the product's registration module (class Program), which is not part of this source.
// It is a licence check: this stand-in holds no key and always refuses.
public class Program
{
    private readonly string weburl;
    private readonly string number;

    public Program()
    {
    }

    public Program(string weburl, string number)
    {
        this.weburl = weburl;
        this.number = number;
    }

    public bool Is_reg()
    {
        return false;
    }

    public bool reg(Program program)
    {
        return false;
    }
}
