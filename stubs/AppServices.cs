// Stand-ins for the app's own services that it hands to each provider: its UI dispatcher, its registry,
// its language, its winback status, its partner and its logger. Each answers what it was constructed with.
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using MiraLor.AppMode;
using MiraLor.Partners;
using QuareFen.Core.Contracts.Interfaces;

namespace Stubs
{
    /// <summary>
    /// Runs posted actions one at a time on its own thread, as a UI dispatcher does.
    /// </summary>
    public sealed class ThreadDispatcher : IDispatcher, IDisposable
    {
        private readonly BlockingCollection<Action> queue = new();
        private readonly Thread thread;

        public ThreadDispatcher()
        {
            thread = new Thread(() =>
            {
                foreach (var action in queue.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true, Name = "Dispatcher" };
            thread.Start();
        }

        public bool CheckAccess() => Thread.CurrentThread == thread;

        public Task InvokeAsync(Action action)
        {
            var completion = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            queue.Add(() =>
            {
                try
                {
                    action();
                    completion.SetResult();
                }
                catch (Exception error)
                {
                    completion.SetException(error);
                }
            });
            return completion.Task;
        }

        public void Dispose() => queue.CompleteAdding();
    }

    public sealed class Registries(DateTime? firstStartupDate) : IQuarefenRegistries
    {
        public bool TryReadStartupDate(out DateTime startupDate)
        {
            startupDate = firstStartupDate ?? default;
            return firstStartupDate.HasValue;
        }
    }

    public sealed class LanguageProvider(string code) : IFourLetterLanguageProvider
    {
        public string Code { get; } = code;
    }

    public sealed class WinbackStatus(bool isInWinback) : IWinbackStatus
    {
        public bool IsInWinback { get; } = isInWinback;
    }

    public sealed class PartnerProvider(PartnerName providedPartner) : IPartnerProvider
    {
        public bool TryProvide([MaybeNullWhen(false)] out string partner)
        {
            partner = providedPartner.ToString();
            return providedPartner != PartnerName.None;
        }

        public bool TryProvide([MaybeNullWhen(false)] out PartnerName partner) => TryProvide(out partner, out _);

        public bool TryProvide([MaybeNullWhen(false)] out PartnerName partner, [MaybeNullWhen(false)] out string partnerName)
        {
            partner = providedPartner;
            partnerName = providedPartner.ToString();
            return providedPartner != PartnerName.None;
        }

        public bool IsPartner(PartnerName partner) => providedPartner == partner;
    }

    public sealed class ConsoleLogger : ILogger
    {
        public void Error(string message, Exception exception) => Console.Error.WriteLine($"{message} {exception}");
    }
}
