/*
 * Saves an on/off choice for hiding the headset's vignette object, and applies it from a menu
 * switch and one second after each UI rig is created, with both paths going through UpdateState.
 */
using System.Collections;
using BoneLib;
using BoneLib.BoneMenu;
using MelonLoader;
using UnityEngine;

namespace NoVignette
{
    public class NoVignette : MelonMod
    { 
        public static MelonPreferences_Category MelonPrefCategory { get; private set; }
        public static MelonPreferences_Entry<bool> MelonPrefNoVignetteEnabled { get; private set; }
        public static bool _VignetteState { get; private set; }

        public static Page MainPage { get; private set; }

        public override void OnInitializeMelon()
        {
            MelonPrefCategory = MelonPreferences.CreateCategory("No Vignette");
            MelonPrefNoVignetteEnabled = MelonPrefCategory.CreateEntry("Enabled", true);
            // Seeds the in-memory state from the saved entry, which is true on first run, so the
            // switch opens showing the stored choice.
            _VignetteState = MelonPrefNoVignetteEnabled.Value;

            MainPage = Page.Root.CreatePage("No Vignette", Color.red);

            MainPage.CreateBool("Vignette Remover", Color.white, _VignetteState, UpdateState);

            Hooking.OnUIRigCreated += OnUIRigCreated;
        }

        public static void OnUIRigCreated()
        {
            MelonCoroutines.Start(wait(1));
        }

        private static IEnumerator wait(float waitFor)
        {
            yield return new WaitForSeconds(waitFor);
            UpdateState(_VignetteState);
        }

        private static void UpdateState(bool value)
        {
            var g = GameObject.Find("RigManager(bonelab) [0]/VRControllerRig/TrackingSpace/Headset/Vignetter(Clone)");
            _VignetteState = value;
            MelonPrefNoVignetteEnabled.Value = value;
            MelonPrefCategory.SaveToFile(false);
            // True deactivates the object; if the path finds nothing, the choice is still saved
            // and applied at the next rig creation.
            if (g != null) g.SetActive(!value);
        }
    }
}
