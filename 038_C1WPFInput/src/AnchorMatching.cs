/*
 * Pairs an anchor on a fixed element with an anchor on a moveable element, and compares pairs by
 * both anchors; the == and != operators both go through Equals.
 */
using System;

namespace C1.WPF.Input
{
    public struct AnchorMatching
    {
        public Anchor FixedElementAnchor { get; set; }

        public Anchor MoveableElementAnchor { get; set; }

        public override bool Equals(Object obj)
        {
            AnchorMatching am2 = (AnchorMatching)obj;

            return am2.FixedElementAnchor == this.FixedElementAnchor && am2.MoveableElementAnchor == this.MoveableElementAnchor;
        }

        public override int GetHashCode()
        {
            // The bitwise OR of both hashes keeps equal pairs hashing equal, but many different
            // pairs share a hash.
            return this.FixedElementAnchor.GetHashCode() | this.MoveableElementAnchor.GetHashCode();
        }

        public static bool operator ==(AnchorMatching am1, AnchorMatching am2)
        {
            return am1.Equals(am2);
        }

        public static bool operator !=(AnchorMatching am1, AnchorMatching am2)
        {
            return !am1.Equals(am2);
        }
    }
}
