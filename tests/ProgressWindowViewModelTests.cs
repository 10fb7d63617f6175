/*
 * Checks that awaiting RunAsync waits for the work to finish and that each report reaches Value,
 * in order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BriteLix.ViewModel;
using Xunit;

namespace BriteLix.Tests
{
    public class ProgressWindowViewModelTests
    {
        [Fact]
        public async Task RunAsyncRunsTheWorkToItsEndAndMovesValue()
        {
            var seen = new List<int>();
            var vm = new ProgressWindowViewModel("title", progress =>
            {
                foreach (var value in new[] { 10, 50, 100 }) { progress.Report(value); }
            }, 0, 100);
            // The handler runs on the worker thread inside each Report call, so seen is full when
            // the task ends.
            vm.PropertyChanged += (sender, e) => seen.Add(vm.Value);

            await vm.RunAsync();
            Assert.Equal(new[] { 10, 50, 100 }, seen);
            Assert.Equal(100, vm.Value);
        }
    }
}
