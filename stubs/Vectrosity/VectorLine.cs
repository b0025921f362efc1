// Stand-in for the Vectrosity line-drawing library: the scripts only import its namespace.
namespace Vectrosity
{
    public class VectorLine { }
}
