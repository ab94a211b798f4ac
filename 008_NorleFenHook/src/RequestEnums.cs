/*
 * Request command names and join kinds.
 */
using Atom;
using DMSLib;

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
