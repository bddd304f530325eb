/*
 * Hosts CRM integration under test. FakeCrm serves queued HTTP replies on a free loopback port and
 * records each request. TestOptions stands in for the option store. CrmTestHost parses template
 * XML and builds either a processor through the desktop program's standalone factory, or an
 * Autofac container over a fresh PhoneSystem.Root. Tests queue replies before calling the
 * processor and read Requests after the awaited call returns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using CrmIntegration;
using CrmIntegration.Autofac;
using Microsoft.Extensions.DependencyInjection;
using TCX.Configuration;
using Xunit;

namespace Tests.CrmIntegration
{
    /// <summary>A CRM on 127.0.0.1: answers each request with the next queued reply and records what it saw.</summary>
    public sealed class FakeCrm : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Dequeued one per request in enqueue order; once empty, every further request gets a 404
        /// with an empty body.
        /// </summary>
        public readonly ConcurrentQueue<(int Status, string Body, string ContentType)> Replies = new ConcurrentQueue<(int, string, string)>();
        /// <summary>
        /// Appended under a lock on the list before the response is written, so a request whose
        /// reply the client has received is already recorded.
        /// </summary>
        public readonly List<(string Method, string Url, string Body, NameValueHeaders Headers)> Requests = new List<(string, string, string, NameValueHeaders)>();
        public string Url { get; }

        public FakeCrm()
        {
            // Binding port 0 lets the OS choose a free port; the probe is stopped at once so
            // HttpListener can claim that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // The serving loop runs on a thread-pool task for the listener's lifetime; the
            // constructor does not wait for it.
            Task.Run(Serve);
        }

        public FakeCrm Reply(string body, string contentType = "application/json", int status = 200)
        {
            Replies.Enqueue((status, body, contentType));
            return this;
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // Closing the listener in Dispose makes GetContextAsync throw, which ends the
                // loop.
                try { ctx = await _listener.GetContextAsync(); } catch { return; }
                string body;
                // The whole request body is read as UTF-8 before the request is recorded.
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                lock (Requests) Requests.Add((ctx.Request.HttpMethod, ctx.Request.Url.PathAndQuery, body, new NameValueHeaders(ctx.Request.Headers)));
                var reply = Replies.TryDequeue(out var r) ? r : (Status: 404, Body: "", ContentType: "text/plain");
                ctx.Response.StatusCode = reply.Status;
                // For 429 the queued body doubles as the Retry-After value, in seconds or an HTTP
                // date; an empty body becomes 1. The same text is also written as content.
                if (reply.Status == 429) ctx.Response.AddHeader("Retry-After", reply.Body == "" ? "1" : reply.Body);
                ctx.Response.ContentType = reply.ContentType;
                var bytes = Encoding.UTF8.GetBytes(reply.Body);
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>
        /// Ends Serve through the exception it causes in GetContextAsync.
        /// </summary>
        public void Dispose() => _listener.Close();
    }

    public class NameValueHeaders
    {
        private readonly System.Collections.Specialized.NameValueCollection _headers;
        /// <summary>
        /// Copies the collection so the headers stay readable after the listener's request is
        /// finished.
        /// </summary>
        public NameValueHeaders(System.Collections.Specialized.NameValueCollection headers) { _headers = new System.Collections.Specialized.NameValueCollection(headers); }
        public string this[string name] => _headers[name];
    }

    /// <summary>Options typed in for a run, as the desktop program's debugger holds them.</summary>
    public class TestOptions : IOptionsStorage, IPbxOptions
    {
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        public void SetValue(string name, string value) => Values[name] = value;
        /// <summary>
        /// A name never set yields defaultValue, which is null unless given.
        /// </summary>
        public string GetValue(string name, string defaultValue = null) => Values.TryGetValue(name, out var v) ? v : defaultValue;
        public IPbxOptions PbxOptions => this;
        public int MaxCompareLength { get; set; } = 9;
    }

    public static class CrmTestHost
    {
        /// <summary>The container as the host builds it, over a new PhoneSystem.Root with the given parameters.</summary>
        public static IContainer Host(params (string Name, string Value)[] parameters)
        {
            // Replaces the process-wide PhoneSystem.Root, so each Host call starts from a
            // PhoneSystem holding only these parameters.
            PhoneSystem.Root = new PhoneSystem();
            foreach (var parameter in parameters)
                PhoneSystem.Root.SetParameter(parameter.Name, parameter.Value);
            // The HTTP client factory is registered through
            // Microsoft.Extensions.DependencyInjection and copied into Autofac by Populate before
            // the module is added.
            IServiceCollection services = new ServiceCollection();
            services.AddHttpClient();
            var builder = new ContainerBuilder();
            builder.Populate(services);
            builder.RegisterModule<CrmIntegrationModule>();
            return builder.Build();
        }

        /// <summary>The processor from the desktop program's own CrmProcessorStandaloneFactory (HTTP client factory, then CrmIntegrationModule).</summary>
        public static ICrmProcessor Processor(string templateXml, IOptionsStorage options = null)
        {
            // Without options, a fresh empty TestOptions is used, so every GetValue call returns
            // its default.
            return new global::CrmIntegrationTool.CrmProcessorStandaloneFactory().CreateCrmProcessor(Template(templateXml), options ?? new TestOptions());
        }

        public static CrmIntegrationTemplate Template(string xml)
        {
            // The XML goes through an in-memory UTF-8 stream because CrmTemplateFuncs.Read takes a
            // stream; the stream is disposed once reading returns.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                return CrmTemplateFuncs.Read(stream);
        }
    }
}
