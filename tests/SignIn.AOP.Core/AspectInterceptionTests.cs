/*
 * Checks the AOP base classes through Unity interception. Divide carries RecordingAttribute, whose
 * handler is a RecordingAspect that runs the same RecordingAdvice before and after the target.
 * Calculator.Log and RecordingAdvice.ThrowInPre are static and shared by the target, the advice
 * and every test. Resolve resets both and builds a fresh container, and the tests then compare the
 * order of Log entries.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using SignIn.AOP.Core;
using SignIn.AOP.Core.UnityExtensions;
using Xunit;

namespace SignIn.Tests.AOPCore
{
    public interface ICalculator
    {
        /// <summary>
        /// The attribute sits on the interface method, which the interface proxy intercepts.
        /// </summary>
        [Recording]
        int Divide(int a, int b);
    }

    public class Calculator : ICalculator
    {
        public static readonly List<string> Log = new List<string>();

        public int Divide(int a, int b)
        {
            Log.Add("target");
            return a / b;
        }
    }

    public class RecordingAdvice : IPreProcessAdvice, IPostProcessAdvice
    {
        public static bool ThrowInPre;

        public object DoPreProcess(IMethodInvocation input)
        {
            Calculator.Log.Add("pre " + input.GetMethodKey());
            if (ThrowInPre) throw new InvalidOperationException("pre failed");
            // This value becomes customData for DoPostProcess, which is why the log reads "post
            // data".
            return "data";
        }

        public void DoPostProcess(IMethodInvocation input, ref IMethodReturn methodReturn, object customData)
        {
            // On an exception ReturnValue prints as empty, leaving two spaces before the
            // exception's type name.
            Calculator.Log.Add($"post {customData ?? "null"} {methodReturn.ReturnValue} {methodReturn.Exception?.GetType().Name}");
            // The result is replaced only on success, for example 6 / 2 = 3 becomes 30; an
            // exception is left to reach the caller.
            if (methodReturn.Exception == null) methodReturn = input.CreateMethodReturn((int)methodReturn.ReturnValue * 10);
        }
    }

    public class RecordingAspect : AspectBase
    {
        private readonly RecordingAdvice _advice = new RecordingAdvice();
        protected override IPreProcessAdvice PreProcessAdvice => _advice;
        protected override IPostProcessAdvice PostProcessAdvice => _advice;
    }

    public class RecordingAttribute : AspectBaseAttribute
    {
        public override ICallHandler CreateHandler(IUnityContainer container) => new RecordingAspect();
    }

    public class AspectInterceptionTests
    {
        /// <summary>
        /// GetMethodKey names the target class Calculator, not ICalculator, and includes parameter
        /// types and names.
        /// </summary>
        private const string Key = "SignIn.Tests.AOPCore.Calculator.Divide(System.Int32 a,System.Int32 b)";

        private static ICalculator Resolve()
        {
            Calculator.Log.Clear();
            RecordingAdvice.ThrowInPre = false;
            var container = new UnityContainer();
            container.AddNewExtension<Interception>();
            container.RegisterType<ICalculator, Calculator>(new ContainerControlledLifetimeManager());
            // Interception is set on the Calculator registration, and the tests expect the
            // resolved ICalculator to be the intercepted proxy.
            container.RegisterType<Calculator>(new Interceptor<InterfaceInterceptor>(), new InterceptionBehavior<PolicyInjectionBehavior>());
            return container.Resolve<ICalculator>();
        }

        [Fact]
        public void AspectRunsAroundInterfaceCallAndPostAdviceReplacesResult()
        {
            var calc = Resolve();
            Assert.Equal(30, calc.Divide(6, 2));
            Assert.Equal(new[] { "pre " + Key, "target", "post data 3 " }, Calculator.Log);
        }

        [Fact]
        public void TargetExceptionReachesPostAdviceAndCaller()
        {
            var calc = Resolve();
            Assert.Throws<DivideByZeroException>(() => calc.Divide(1, 0));
            // With no return value the entry has an empty field, and the exception still reaches
            // the caller.
            Assert.Equal(new[] { "pre " + Key, "target", "post data  DivideByZeroException" }, Calculator.Log);
        }

        [Fact]
        public void PreAdviceFailureSkipsTargetAndPostAdviceGetsNoData()
        {
            var calc = Resolve();
            // Set after Resolve, because Resolve clears it.
            RecordingAdvice.ThrowInPre = true;
            var ex = Assert.Throws<InvalidOperationException>(() => calc.Divide(6, 2));
            Assert.Equal("pre failed", ex.Message);
            // The target never runs, and customData is null because the pre advice returned
            // nothing.
            Assert.Equal(new[] { "pre " + Key, "post null  InvalidOperationException" }, Calculator.Log);
        }
    }
}
