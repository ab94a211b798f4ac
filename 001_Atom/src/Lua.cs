namespace Atom
{
}
