/*
 * Groups three arrays of relay interfaces and deep-copies them with CloneableClone; the arrays
 * start null, and a null array stays null in the copy.
 */
using System;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class ControllerBuildInSetting : ICloneable
    {
        public RelayInterface[] IOInterface { get; set; }

        public RelayInterface[] PulseInterface { get; set; }

        public RelayInterface[] IOInterfacePulse { get; set; }

        public ControllerBuildInSetting Clone()
        {
            return this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
