/*
 * Declares the DEFAULT identifier and a factory exposing a Default wrapper. It also declares two
 * delegates: one builds a wrapper from an identifier and a dispose callback, and the other builds
 * a processor from a template and an options storage.
 */
using System;

namespace CrmIntegration
{
    public static class CrmProcessorFactoryConst 
    {
        public const string DefaultIdentifier = "DEFAULT";
    }

    public delegate ICrmProcessorWrapper CrmProcessorWrapperFactory(string identifier, Action<string> onDispose);

    public interface ICrmProcessorFactory
    {
        ICrmProcessorWrapper Default { get; }
    }

    public delegate ICrmProcessor CrmProcessorFactoryDelegate(CrmIntegrationTemplate template, IOptionsStorage optionsStorage);
}
