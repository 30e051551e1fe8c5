using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace BrareNex.Common
{
    public partial class TzTimeZone
    {
        /// <summary>
        /// One zone as its InitializeZones* builder hands it over: the key callers look it up by,
        /// its zone rows in time order and the rule rows they name (null when every row is "-").
        /// The last argument of the builders is true for zones north of the equator; the season
        /// order needs no flag here, as it comes from the rules themselves.
        /// </summary>
        internal class TzZoneInfo
        {
            internal readonly string Name;
            internal readonly List<TzDatabase.TzZone> Zones;
            internal readonly List<TzDatabase.TzRule> Rules;

            internal TzZoneInfo(string name, List<TzDatabase.TzZone> zones, List<TzDatabase.TzRule> rules, bool northern)
            {
                Name = name;
                Zones = zones;
                Rules = rules ?? new List<TzDatabase.TzRule>();
            }
        }

        /// <summary>
        /// What is in force at an instant: the offset from UTC, the save it holds and the
        /// abbreviation.
        /// </summary>
        private struct State
        {
            public TimeSpan Offset;
            public TimeSpan Save;
            public string Name;
        }

        /// <summary>
        /// A rule's change at an instant, with the save in force before it.
        /// </summary>
        private struct Change
        {
            public long At;
            public TimeSpan Before;
            public TzDatabase.TzRule Rule;
        }

        private static readonly Dictionary<string, TzZoneInfo> AllZones = BuildAllZones();

        private readonly TzZoneInfo _info;

        private TzTimeZone(TzZoneInfo info)
        {
            _info = info;
        }

        private static Dictionary<string, TzZoneInfo> BuildAllZones()
        {
            var zones = new Dictionary<string, TzZoneInfo>();
            foreach (MethodInfo m in typeof(TzTimeZone).GetMethods(BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (m.Name.StartsWith("InitializeZones", StringComparison.Ordinal))
                {
                    var zi = (TzZoneInfo) m.Invoke(null, null);
                    zones.Add(zi.Name, zi);
                }
            }
            return zones;
        }

        /// <summary>
        /// The zone of the given key, e.g. "America/Indiana/Vevay" or "US/Alaska".
        /// </summary>
        /// <exception cref="ArgumentException">No zone has that key.</exception>
        public static TzTimeZone GetTimeZone(string name)
        {
            TzZoneInfo info;
            if (name == null || !AllZones.TryGetValue(name, out info))
                throw new ArgumentException("Unknown time zone: " + name, "name");
            return new TzTimeZone(info);
        }

        public override string StandardName
        {
            get { return Names()[0]; }
        }

        public override string DaylightName
        {
            get { return Names()[1]; }
        }

        /// <summary>
        /// Offset from UTC at the given time: an instant when its Kind is Utc, else a wall-clock
        /// time of this zone.
        /// </summary>
        public override TimeSpan GetUtcOffset(DateTime time)
        {
            return (time.Kind == DateTimeKind.Utc ? At(time.Ticks) : AtLocal(time.Ticks)).Offset;
        }

        public override bool IsDaylightSavingTime(DateTime time)
        {
            return (time.Kind == DateTimeKind.Utc ? At(time.Ticks) : AtLocal(time.Ticks)).Save != TimeSpan.Zero;
        }

        /// <summary>
        /// Wall-clock time of this zone for a UTC time.
        /// </summary>
        public override DateTime ToLocalTime(DateTime time)
        {
            return new DateTime(time.Ticks + At(time.Ticks).Offset.Ticks, DateTimeKind.Unspecified);
        }

        public override DateTime ToUniversalTime(DateTime time)
        {
            if (time.Kind == DateTimeKind.Utc)
                return time;
            return new DateTime(time.Ticks - AtLocal(time.Ticks).Offset.Ticks, DateTimeKind.Utc);
        }

        /// <summary>
        /// Wall-clock start and end of the saving in the year (start after end in the southern
        /// hemisphere); DateTime.MinValue for a change the year lacks.
        /// </summary>
        public override DaylightTime GetDaylightChanges(int year)
        {
            var instants = new List<long>();
            foreach (TzDatabase.TzZone z in _info.Zones)
            {
                instants.Add(Until(z));
                for (int y = year - 1; y <= year + 1; y++)
                    foreach (Change c in Changes(z, y))
                        instants.Add(c.At);
            }
            instants.Sort();

            DateTime start = DateTime.MinValue, end = DateTime.MinValue;
            TimeSpan delta = TimeSpan.Zero;
            foreach (long t in instants)
            {
                if (t <= DateTime.MinValue.Ticks + TimeSpan.TicksPerDay || t >= DateTime.MaxValue.Ticks - TimeSpan.TicksPerDay)
                    continue;
                State before = At(t - 1), after = At(t);
                var local = new DateTime(t + before.Offset.Ticks);
                if (local.Year != year)
                    continue;
                if (start == DateTime.MinValue && before.Save == TimeSpan.Zero && after.Save != TimeSpan.Zero)
                {
                    start = local;
                    delta = after.Save;
                }
                else if (end == DateTime.MinValue && before.Save != TimeSpan.Zero && after.Save == TimeSpan.Zero)
                {
                    end = local;
                    if (delta == TimeSpan.Zero)
                        delta = before.Save;
                }
            }
            return new DaylightTime(start, end, delta);
        }

        /// <summary>
        /// Standard and daylight abbreviations of this year, from January 1 and July 1.
        /// </summary>
        private string[] Names()
        {
            int year = DateTime.UtcNow.Year;
            State a = At(new DateTime(year, 1, 1).Ticks), b = At(new DateTime(year, 7, 1).Ticks);
            if (a.Save != TimeSpan.Zero)
            {
                State c = a;
                a = b;
                b = c;
            }
            return new[] { a.Name, b.Save != TimeSpan.Zero ? b.Name : a.Name };
        }

        /// <summary>
        /// State at a wall-clock time. A repeated time is read as its first occurrence, a skipped
        /// one with the offset before the change.
        /// </summary>
        private State AtLocal(long local)
        {
            long before = At(local - TimeSpan.TicksPerDay).Offset.Ticks;
            State s = At(local - before);
            return s.Offset.Ticks == before ? s : At(local - s.Offset.Ticks);
        }

        /// <summary>
        /// State at a UTC instant (ticks): the first zone row whose until-instant lies after it,
        /// with the latest change of that row's rules.
        /// </summary>
        private State At(long utc)
        {
            TzDatabase.TzZone z = _info.Zones[_info.Zones.Count - 1];
            foreach (TzDatabase.TzZone row in _info.Zones)
            {
                if (utc < Until(row))
                {
                    z = row;
                    break;
                }
            }

            TzDatabase.TzRule r = InForce(z, utc).Rule;
            TimeSpan save = r == null ? TimeSpan.Zero : r.Save;
            string name;
            int slash = z.Format.IndexOf('/');
            if (slash >= 0)
                name = save == TimeSpan.Zero ? z.Format.Substring(0, slash) : z.Format.Substring(slash + 1);
            else
                name = z.Format.Replace("%s", r == null || r.Letters == null || r.Letters == "-" ? "" : r.Letters);
            return new State { Offset = z.UtcOffset + save, Save = save, Name = name };
        }

        /// <summary>
        /// UTC instant (ticks) at which a zone row stops applying; long.MaxValue for the open end.
        /// </summary>
        private long Until(TzDatabase.TzZone z)
        {
            if (z.UntilYear > DateTime.MaxValue.Year)
                return long.MaxValue;
            long local = TzDatabase.Day(z.UntilYear, z.UntilMonth, z.UntilDay, z.UntilDayOfWeek) + z.UntilTime.Ticks;
            if (z.UntilTimeModifier == TzDatabase.TimeModifier.UniversalTime)
                return local;
            local -= z.UtcOffset.Ticks;
            if (z.UntilTimeModifier == TzDatabase.TimeModifier.LocalWallTime)
            {
                // A change the wall clock reaches only at or after the until-time does not count.
                Change c = InForce(z, local - 1);
                if (c.Rule != null)
                    local -= (c.At >= local - c.Before.Ticks ? c.Before : c.Rule.Save).Ticks;
            }
            return local;
        }

        /// <summary>
        /// The change of the row's rules that is the latest at or before the instant (Rule null if
        /// none).
        /// </summary>
        private Change InForce(TzDatabase.TzZone z, long utc)
        {
            int first = int.MaxValue, last = int.MinValue;
            foreach (TzDatabase.TzRule r in _info.Rules)
            {
                if (r.Name == z.RuleName)
                {
                    first = Math.Min(first, r.FromYear);
                    last = Math.Max(last, r.ToYear);
                }
            }
            int year = utc <= 0 ? 1 : utc >= DateTime.MaxValue.Ticks ? DateTime.MaxValue.Year : new DateTime(utc).Year;
            for (int y = Math.Min(Math.Min(year + 1, last), DateTime.MaxValue.Year); y >= Math.Max(first, 1); y--)
            {
                List<Change> changes = Changes(z, y);
                for (int i = changes.Count - 1; i >= 0; i--)
                    if (changes[i].At <= utc)
                        return changes[i];
            }
            return new Change();
        }

        /// <summary>
        /// Changes of the row's rule set in a year, in order, with their UTC instants. A wall-clock
        /// change time is read with the save of the change before it.
        /// </summary>
        private List<Change> Changes(TzDatabase.TzZone z, int year)
        {
            var result = new List<Change>();
            List<TzDatabase.TzRule> rules = year < 1 || year > DateTime.MaxValue.Year ? null : YearRules(z.RuleName, year);
            if (rules == null || rules.Count == 0)
                return result;

            TimeSpan save = TimeSpan.Zero;
            for (int y = year - 1; y >= 1; y--)
            {
                List<TzDatabase.TzRule> earlier = YearRules(z.RuleName, y);
                if (earlier.Count > 0)
                {
                    save = earlier[earlier.Count - 1].Save;
                    break;
                }
                if (!_info.Rules.Exists(r => r.Name == z.RuleName && r.FromYear < y))
                    break;
            }

            foreach (TzDatabase.TzRule r in rules)
            {
                long t = r.Day(year) + r.AtTime.Ticks;
                if (r.AtTimeModifier != TzDatabase.TimeModifier.UniversalTime)
                    t -= z.UtcOffset.Ticks;
                if (r.AtTimeModifier == TzDatabase.TimeModifier.LocalWallTime)
                    t -= save.Ticks;
                result.Add(new Change { At = t, Before = save, Rule = r });
                save = r.Save;
            }
            return result;
        }

        /// <summary>
        /// Rules of the named set that change in the year, ordered by their local date and time.
        /// </summary>
        private List<TzDatabase.TzRule> YearRules(string name, int year)
        {
            List<TzDatabase.TzRule> rules = _info.Rules.FindAll(r => r.Name == name && r.FromYear <= year && year <= r.ToYear);
            rules.Sort((a, b) => (a.Day(year) + a.AtTime.Ticks).CompareTo(b.Day(year) + b.AtTime.Ticks));
            return rules;
        }
    }
}
