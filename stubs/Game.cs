// Stand-in for the game under MelonLoader, which no registry serves: only what the mod uses.
using System;
using System.Reflection;
using Il2CppGame.Gameplay;
using MelonLoader;

var mod = (MelonMod)Activator.CreateInstance(Assembly.LoadFrom(args[0]).GetCustomAttribute<MelonInfoAttribute>().Type);
mod.OnInitializeMelon();
foreach (var length in args[1..])
{
    var round = GameMode_Round.Instance = new GameMode_Round { m_gameStarted = true, RoundTime = float.Parse(length) };
    for (GameMode_Round.Clock = 0; GameMode_Round.Clock <= round.RoundTime + 2; GameMode_Round.Clock++)
    {
        mod.OnUpdate();
        Console.WriteLine($"{round.RoundTime - round.ElapsedGameTime} s left");
    }
    round.m_gameStarted = false;
    mod.OnUpdate();
}

namespace MelonLoader
{
    public abstract class MelonMod
    {
        public readonly Logger LoggerInstance = new();
        public virtual void OnInitializeMelon() { }
        public virtual void OnUpdate() { }
    }

    public sealed class Logger
    {
        public void Msg(string text) => Console.WriteLine(text);
        public void Warning(string text) => Console.WriteLine("Warning: " + text);
    }

    public sealed class MelonInfoAttribute : Attribute
    {
        /// <summary>
        /// Unlike MelonLoader's attribute, which keeps the name, version and author as properties,
        /// this stub drops them and keeps only the mod type.
        /// </summary>
        public MelonInfoAttribute(Type type, string name, string version, string author) => Type = type;
        public Type Type { get; }
    }
}

namespace Il2CppGame.Gameplay
{
    public class GameMode_Round
    {
        public static GameMode_Round Instance;
        public static float Clock;
        public bool m_gameStarted;
        public float m_startTime, RoundTime;
        public float ElapsedGameTime => Clock - m_startTime;
    }
}
