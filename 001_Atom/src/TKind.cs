using System;

namespace Atom {
    enum TKind {
        Number,
        String,
        Identifier,
        Keyword,
        Operator,
        // for arithmetic operators, punctuation's are generally symbols which can be declared adjacent
        // to another symbol, like: 24+x and we can infer between 24 and + must have a space of sorts
        // for punctuations, the space is required. example [1,2,3] versus [1, 2, 3]. Both are fine, but
        // a more space centric example: 'text x' versus 'textx'.  In certain cases, lack of space won't work.
        Punctuation,
        Raw, EOF
    }
}
