/*
 * A custom script with no methods: HasMethod reports false for any name, and Execute throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using TcxLexicalParser;

namespace CrmIntegration
{
    class IntegrationScript : ICustomScript
    {
        public bool HasMethod(string methodName)
        {
            return false;
        }

        public object Execute(string methodName, IEnumerable<object> argValues)
        {
            throw new NotSupportedException();
        }
    }
}
