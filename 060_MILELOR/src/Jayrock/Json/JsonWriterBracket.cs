/*
 * Bracket states for a JSON writer; Pending, first, is the default value.
 */
using System;

namespace Jayrock.Json
{
    [ Serializable ]
    public enum JsonWriterBracket
    {
        Pending,
        Array,
        Object,
        Member,
        Closed
    }
}
