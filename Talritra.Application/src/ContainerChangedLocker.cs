using System;
using System.ComponentModel;

namespace Talritra.Application {
    /// <summary>
    /// Holds back the change notifications of a container while it is changed item by item. The
    /// container takes part through ISupportInitialize: BeginInit now, EndInit on Dispose; any
    /// other object is left alone.
    /// </summary>
    public sealed class ContainerChangedLocker : IDisposable {
        private readonly ISupportInitialize container;

        public ContainerChangedLocker(object container) {
            this.container = container as ISupportInitialize;
            this.container?.BeginInit();
        }

        public void Dispose() {
            container?.EndInit();
        }
    }
}
