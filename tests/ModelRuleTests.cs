/*
 * These tests set model properties and read back other properties, or the Apply state that
 * MainWindowViewModel.Instance holds for the whole run.
 */
using System;
using EltaLin;
using LanvoLor.Model;
using LanvoLor.ViewModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules that the tabs rest on, in the models; they touch no WPF type.
    /// </summary>
    public class ModelRuleTests
    {
        [Fact]
        public void AValueChangeTurnsApplyOnButASupportChangeOrALiveReadingDoesNot()
        {
            // Instance outlives each test, so Apply is reset first. A support change and a battery
            // limit of 57 must leave it off, while the undock value turns it on.
            MainWindowViewModel.Instance.ApplyButtonEnable = false;
            UndockModel undock = new UndockModel();
            undock.ItemUndockSleepSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            SleepChargeModel sleep = new SleepChargeModel();
            sleep.ItemSleepChargeBatteryPowerValue = 57;
            Assert.False(MainWindowViewModel.Instance.ApplyButtonEnable);

            undock.ItemUndockSleepValue = 1;
            Assert.True(MainWindowViewModel.Instance.ApplyButtonEnable);
        }

        [Fact]
        public void EachFunctionButtonTypeIsABitOfItsOwnInTheButtonMask()
        {
            int seen = 0;
            foreach (ENUM_FUNCTION_BUTTON_TYPE type in Enum.GetValues<ENUM_FUNCTION_BUTTON_TYPE>())
            {
                int bit = (int)type;
                // bit & (bit - 1) is zero when bit has at most one bit set, e.g. 4 & 3 = 0 but 6 &
                // 5 = 4. seen collects the bits so far, so a repeated bit fails, with the type's
                // name as the message.
                Assert.True(0 == (bit & (bit - 1)) && 0 == (seen & bit), type.ToString());
                seen |= bit;
            }
        }

        [Fact]
        public void TurningBuiltInLANOffTurnsWakeOnLANOff()
        {
            LANModel lan = new LANModel();
            lan.ItemBuiltInLANValue = 1;
            lan.ItemWakeupOnLANValue = 1;

            // Wake-on-LAN was 1 just before, so the 0 read next can only come from turning
            // built-in LAN off.
            lan.ItemBuiltInLANValue = 0;

            Assert.Equal(0, lan.ItemWakeupOnLANValue);
        }

        [Fact]
        public void TheAllValueOfTheAdvancedTabFollowsItsShownItems()
        {
            AdvancedModel advanced = new AdvancedModel();
            advanced.ItemWebCameraSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            advanced.ItemTurboBoostSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            advanced.ItemMemoryPerformanceSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;

            // "All on" sets every shown item; memory performance is stored the other way round.
            advanced.ItemAllAdvancedValue = 2;
            Assert.Equal(1, advanced.ItemWebCameraValue);
            Assert.Equal(1, advanced.ItemTurboBoostValue);
            Assert.Equal(2, advanced.ItemMemoryPerformanceValue);
            // The SD host controller's support was never set to Show, so "all on" leaves it at 0.
            Assert.Equal(0, advanced.ItemSDHostControllerValue);

            // Items that differ make it mixed, and all off makes it off.
            advanced.ItemTurboBoostValue = 0;
            Assert.Equal(1, advanced.ItemAllAdvancedValue);
            advanced.ItemWebCameraValue = 0;
            // Here 1 is memory performance's off value, so web camera, turbo boost and memory
            // performance are now all off.
            advanced.ItemMemoryPerformanceValue = 1;
            Assert.Equal(0, advanced.ItemAllAdvancedValue);
        }
    }
}
