using System.Web.UI.WebControls;

namespace FTWebControl
{
    /// <summary>
    /// The site's own Literal.
    /// </summary>
    public class FTWebLiteral : Literal
    {
    }
}
