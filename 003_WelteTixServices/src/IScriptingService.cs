/*
 * Script runner with a name and accepted file extensions, offering async Initialize, RunLine and
 * RunFile operations.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelteTix.Services
{
    public interface IScriptingService
    {
        public string Name { get; }
        public List<string> AcceptsExtensions { get; }

        public Task Initialize();
        public Task RunLine(string line);
        public Task RunFile(string file);
    }
}
