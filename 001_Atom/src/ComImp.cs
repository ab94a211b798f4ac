using System.Runtime.Remoting;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

using System.Drawing;
using SdBmp = System.Drawing.Bitmap;

namespace Atom {
	// all entries are modeled from Visual C++'s objbase.h header file
	enum STGC {
		DEFAULT, OVERWRITE, ONLYIFCURRENT, DANGEROUSLYCOMMITMERELYTODISKCACHE = 4, CONSOLIDATE = 8
	}

	enum STREAM_SEEK { SET, CUR, END }

	enum STATFLAG {
		DEFAULT, NONAME, NOOPEN
	}
}
