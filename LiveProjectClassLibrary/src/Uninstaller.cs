/*
 * Uninstalls the LiveProject ClickOnce application by running the Windows deployment shim's
 * maintenance entry point through rundll32.
 */
using ObraRo;

namespace LiveProjectClassLibrary {
    public static class Uninstaller {
        public static void Uninstall() {
            ProcessServices.RunCommand(
            "rundll32.exe", "dfshim.dll,ShArpMaintain LiveProject.application, Culture=en-US, PublicKeyToken=dc96a37df9fbea78, processorArchitecture=msil");
        }
    }
}
