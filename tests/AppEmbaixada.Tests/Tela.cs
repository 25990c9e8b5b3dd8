using System;
using System.IO;
using System.Linq;
using AppEmbaixada.Host;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Xunit;

// Xamarin.Forms keeps static state (Application.Current, DependencyService): one app at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppEmbaixada.Tests
{
    /// <summary>
    /// Starts the web API stand-in on a free loopback port and the app in the host against it,
    /// as the README's start does, and drives the screens with the host's own commands.
    /// </summary>
    public abstract class Tela : IDisposable
    {
        readonly WebApplication api;
        protected readonly Screen Screen = new Screen(TextWriter.Null);

        protected Tela()
        {
            api = AppEmbaixada.Api.Program.Create(new[] { "--urls", "http://127.0.0.1:0" });
            api.Start();
            Screen.Start(api.Urls.First());
        }

        /// <summary>Runs the commands in order and gives the screen that they leave.</summary>
        protected string Run(params string[] commands)
        {
            foreach (var command in commands)
                Screen.Run(command);
            return Screen.Render();
        }

        protected string Entrar(string email, string codigo) =>
            Run("type E-mail " + email, "type Carteirinha " + codigo, "tap Entrar");

        public void Dispose() => api.StopAsync().Wait();
    }
}
