// Stand-in for the outside tools package that Util.cs imports; it calls nothing of it.
namespace synomexTools
{
}
