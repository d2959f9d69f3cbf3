// Stand-in for the CAD host add-in's user-interface helper (namespace UiBase): looks keys up in the host's resources.
using System;

namespace UiBase
{
    public class UserInterface_c
    {
        public Func<string, object> FindSwResource;
        public Func<string, string> FindStringResource;
    }
}
