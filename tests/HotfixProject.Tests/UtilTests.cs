/*
 * Exercises the Util helpers and ILLog by registering I2 terms and listening on
 * Application.logMessageReceived. Errors, and the text passed to the host's error hint, are
 * collected and checked after the listener is removed. Util's colour formatting reads
 * GameManager's saved data and the Price rows that TestTables installs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameLogic;
using GameManager = GameLogic.GameManager;
using HotfixProject.Table;
using I2.Loc;
using ILRuntimeMain;
using pbs;
using QuaviNor;
using UnityEngine;
using Xunit;

namespace HotfixTests
{
    public class UtilTests
    {
        [Fact]
        public void UtilFiltersEmojiFormatsNumbersAndTimesAndTranslatesHints()
        {
            Frames.Reset();
            TestTables.Install();
            // " ago" supplies the suffix of the relative time text, so "3h" becomes "3h ago".
            LocalizationManager.AddTerm("UI_Window_Before", " ago");
            LocalizationManager.AddTerm("ErrHint_FleetFull", "Fleet {0} is full");
            var errors = new List<string>();
            Application.LogCallback listen = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
            Application.logMessageReceived += listen;
            try
            {
                // The two non-letter code points are dropped, leaving Fleet.
                Assert.Equal("Fleet", Util.FilterEmoji("Fl\U0001F600ee\u2708t"));

                var player = GameManager.Instance.savedData;
                player.diamond.Value = 100;
                player.cassette.Value = 10;
                // With diamond set to 100, 100 prints plain and 101 prints in red.
                Assert.Equal("100", Util.FormatClr(100));
                Assert.Equal("<color=red>101</color>", Util.FormatClr(101));
                // When a price row is passed, 50 under row 101 turns red, while 80 under row 102
                // stays plain.
                Assert.Equal("<color=red>50</color>", Util.FormatClrExt(50, PriceManager.Instance.GetItem(101)));
                Assert.Equal("80", Util.FormatClrExt(80, PriceManager.Instance.GetItem(102)));

                // A time three hours before server time, given as a Unix seconds string, reads as
                // 3h ago.
                var threeHoursAgo = new DateTimeOffset(ServerTimeManager.Instance.CurrentServerTime.AddHours(-3)).ToUnixTimeSeconds();
                Assert.Equal("3h ago", Util.GetLastOnLineTime(threeHoursAgo.ToString()));

                var meta = new[] { new ValuePair { Name = "exp", Value = new Value { VInt64 = 120 } }, new ValuePair { Name = "level", Value = new Value { VInt64 = 3 } } };
                Assert.Equal(3, Util.GetMetaData(meta, "level").VInt64);
                Assert.Null(Util.GetMetaData(meta, "members"));

                // Missing keys return empty text and log one error each from GetI2Translation,
                // GetI2TranslationExt and ShowTransHint, three in all. ShowTransHintExt passes its
                // formatted text to the host's error hint.
                Assert.Equal("Fleet 7 is full", Util.GetI2TranslationExt("ErrHint_FleetFull", 7));
                Assert.Equal("", Util.GetI2Translation("ErrHint_Missing"));
                Assert.Equal("", Util.GetI2TranslationExt("ErrHint_Missing", 7));
                Util.ShowTransHintExt("ErrHint_FleetFull", 7);
                Util.ShowTransHint("ErrHint_Missing");
            }
            finally
            {
                Application.logMessageReceived -= listen;
            }
            Assert.Equal(new object[] { "Fleet 7 is full" }, HostCalls.Of("UIManager.commonHint.ShowErrorHint").Select(args => args[0]));
            Assert.Equal(3, errors.Count(e => e.EndsWith(" I2Key = ErrHint_Missing is Missing ")));
        }

        [Fact]
        public void ILLogWritesAnyMessageAndFormatsOnlyWithArguments()
        {
            var lines = new List<string>();
            Application.LogCallback listen = (text, stack, type) => lines.Add(type + " " + text);
            Application.logMessageReceived += listen;
            try
            {
                // Each level prefixes a coloured tag. Arguments are formatted in only when given,
                // so a bare message containing braces is written as is.
                ILLog.Info(42);
                ILLog.Warning("club {0} of {1}", 7, 9);
                ILLog.Error("{not a format}");
            }
            finally
            {
                Application.logMessageReceived -= listen;
            }
            Assert.Equal(new[]
            {
                "Log <color=blue>ILRT_Frame:</color>42",
                "Warning <color=yellow>ILRT_Frame:</color>club 7 of 9",
                "Error <color=red>ILRT_Frame:</color>{not a format}",
            }, lines);
        }
    }
}
