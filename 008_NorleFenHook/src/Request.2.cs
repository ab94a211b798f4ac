using Atom;
using DMSLib;
using MEnt;

namespace NorleFen.Hook
{
  internal enum RequestType
  {
    get, post, put, delete
  }
  internal enum JoinType
  {
    None,
    Left,
    Right
  }
}
