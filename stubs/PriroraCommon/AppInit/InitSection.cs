// Stand-in for the maker's PriroraCommon library: an ordered section of the init sequence.
using System.Collections.Generic;

namespace PRIRORA.PriroraCommon.AppInit
{
    public partial class InitSection : LinkedList<InitElement>
    {
    }
}
