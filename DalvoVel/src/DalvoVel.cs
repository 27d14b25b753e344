/*
 * Gathers a SplitContainer subclass that raises an event on each resize, a few enums, and a static
 * class of small experiments. The experiments are an endless Fibonacci sequence read lazily
 * through Take, a factory that compiles a MethodInfo into a late-bound delegate with expression
 * trees, three recursive Fibonacci forms, and a Map helper that writes a property name and its
 * value as an XML-like line. The test methods only call these helpers and then print or discard
 * the results, and they share no state.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DalvoVel
{
    /// <summary>
    /// This is a simple event handler class that provides a
    /// delegate and an event for the resizing of the splitter
    /// control. It is used because the current version of the
    /// SplitContainer has a bug that if the user hides one panel,
    /// then the other one, then dragging the splitter no longer
    /// works because the splitter distace is locked at zero.
    /// An alternative is to use the TableLayoutPanel and
    /// implement your own splitter controls.
    /// </summary>
    public class SSSplitContainer : SplitContainer
    {
        public delegate void OnResizingBeginHandler(object sender, EventArgs e);
        public event OnResizingBeginHandler ResizingBegin;

        /// <summary>
        /// ResizingBegin is raised before base.OnResize runs, so handlers act before the base class
        /// does its own resize work.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // With no subscribers the event field is null, and invoking it would throw.
            if (ResizingBegin != null)
                ResizingBegin(this, new EventArgs());
            base.OnResize(e);
        }
    }

    /// <summary>
    /// These are the different types of display
    /// </summary>
    public enum DisplayType : long { Simple = 1, Full, Abbreviated };

    public class SSLinq
    {
        /// <summary>
        /// Yields 1, 1, 2, 3, 5, … without end, so callers must bound it, for example with Take. In
        /// the default unchecked context, terms past the 93rd wrap around ulong.MaxValue.
        /// </summary>
        public static IEnumerable<ulong> Fibonacci
        {
            get
            {
                ulong a, b;
                b = a = 1;

                while (true)
                {
                    yield return a;

                    // Trace: (a,b) goes from (1,1) to (1,2), then (2,3), then (3,5); a always
                    // holds the next term to yield.
                    ulong tmp = a;
                    a = b;
                    b += tmp;
                }
            }
        }
        public static void FibTest()
        {
            int count = 0;

            // A do-while body runs at least once, and this loop leaves count at exactly 50.
            do
            {
                count++;
            } while (count < 50);

            // The empty body only enumerates the first 50 terms.
            foreach (ulong num in Fibonacci.Take(count))
            {
            }
        }


        public delegate object LateBoundMethod(object target, object[] arguments);

        public static class DelegateFactory
        {
            /// <summary>
            /// Builds and compiles (target, arguments) =&gt;
            /// (object)((DeclaringType)target).method((P0)arguments[0], …), so each later call
            /// avoids MethodInfo.Invoke. Value-type results are boxed by the outer Convert. A wrong
            /// target type, argument count or argument type fails when the delegate is called.
            /// </summary>
            public static LateBoundMethod Create(MethodInfo method)
            {
                var targetParameter = System.Linq.Expressions.Expression.Parameter(typeof(object), "target");
                var argumentsParameter = System.Linq.Expressions.Expression.Parameter(typeof(object[]), "arguments");

                var call = System.Linq.Expressions.Expression.Call(
                    System.Linq.Expressions.Expression.Convert(targetParameter, method.DeclaringType),
                    method,
                    CreateParameterExpressions(method, argumentsParameter));

                var lambda = (System.Linq.Expressions.Expression<LateBoundMethod>)
                    System.Linq.Expressions.Expression.Lambda(
                        typeof(LateBoundMethod),
                        System.Linq.Expressions.Expression.Convert(call, typeof(object)),
                        targetParameter,
                        argumentsParameter);

                return lambda.Compile();
            }

            private static System.Linq.Expressions.Expression[] CreateParameterExpressions(MethodInfo method, System.Linq.Expressions.Expression argumentsParameter)
            {
                // The parameter at index i reads arguments[i] and converts it to that parameter's
                // type, so arguments must follow the declared parameter order.
                return method.GetParameters().Select((parameter, index) =>
                    System.Linq.Expressions.Expression.Convert(
                        System.Linq.Expressions.Expression.ArrayIndex(argumentsParameter, System.Linq.Expressions.Expression.Constant(index)),
                        parameter.ParameterType)).ToArray();
            }
        }
        public static void TestDelegateFactory()
        {
            // Passing the type array selects the single-string overload of StartsWith.
            MethodInfo mi = typeof(System.String).GetMethod("StartsWith", new Type[] { typeof(System.String)});
            var startsWith = DelegateFactory.Create(mi);

            var x = "this is a test";
            // Returns true, because "this is a test" begins with "this".
            bool result = (bool)startsWith(x, new object[] { "this" });
        }

        /// <summary>
        /// The delegate takes itself as its first argument, so an anonymous method can recurse
        /// without naming a variable.
        /// </summary>
        delegate RetType Recursive<InType, RetType>(Recursive<InType, RetType> InDelegate, InType InVar);

        public static void TestRecurssion()
        {
            string Path = "(";

            // Prints 8; Path records the shape of the recursion.
            Console.WriteLine(OldFib(6, ref Path));
            Path += ")";
            Console.WriteLine(Path);

            Func<int, int> fib = null;
            // fib is first set to null so the lambda can capture the variable, which it reads when
            // called rather than when created.
            fib = ((int n) => (n > 1) ? (fib(n - 1) + fib(n - 2)) : n);
            Console.WriteLine(fib(6));

            // Using the Delegate recursize version creats a Singleton Instance which
            // should only be used once and then deleted.
            Recursive<int, int> fib2 = null;
            // Each call passes f on to its own recursive calls; fib2(fib2, 6) gives 8.
            fib2 = delegate(Recursive<int, int> f, int n) { return (n > 1) ? f(f, n - 1) + f(f, n - 2) : n; };
            Console.WriteLine(fib2(fib2, 6));
     
        }

        /// <summary>
        /// Returns NumIn unchanged when it is 1 or less, including zero and negatives. For NumIn =
        /// 2, Path gains "(1)+(0)" and the result is 1.
        /// </summary>
        public static int OldFib(int NumIn, ref string Path)
        {
            int Num; 

            if(NumIn > 1)
            {
                Path += "(";
                Num = OldFib(NumIn - 1, ref Path);
                Path += ")+(";
                Num += OldFib(NumIn - 2, ref Path);
                Path += ")";
            }
            else
            {
                Num = NumIn;
                Path += Num.ToString();
            }
            return Num;
        }

        /// <summary>
        /// The expression is used twice: its tree supplies the property name, and its compiled form
        /// reads the value. For Id = 2 the line written is &lt;node name="Id"&gt;2&lt;/node&gt;.
        /// </summary>
        public static void Map<T>(T entity, System.Linq.Expressions.Expression<Func<T, object>> expression, System.IO.TextWriter writer)
        {
            System.Linq.Expressions.MemberExpression me = GetMemberExpression(expression);
            PropertyInfo pi = me.Member as PropertyInfo;

            Func<T, object> func = expression.Compile();
            object value = func(entity);
            writer.WriteLine("<node name=\"{0}\">{1}</node>", pi.Name, value);
        }

        public static System.Linq.Expressions.MemberExpression GetMemberExpression<T>(System.Linq.Expressions.Expression<Func<T, object>> expression)
        {
            System.Linq.Expressions.MemberExpression operand = null;
            // An int member such as Id is boxed to object, so the body is a Convert around the
            // member access. A string member such as Name appears as a bare MemberAccess. Any
            // other body shape throws ArgumentException.
            if (expression.Body.NodeType == System.Linq.Expressions.ExpressionType.Convert)
            {
                System.Linq.Expressions.UnaryExpression ue = (System.Linq.Expressions.UnaryExpression)expression.Body;
                operand = ue.Operand as System.Linq.Expressions.MemberExpression;
            }
            else if (expression.Body.NodeType == System.Linq.Expressions.ExpressionType.MemberAccess)
            {
                operand = expression.Body as System.Linq.Expressions.MemberExpression;
            }
            if (operand == null)
            {
                throw new ArgumentException("Not a member access", "member");
            }
            return operand;
        }

        // Anonymouse class Test class
        static void MapTest()
        {
            // Anonymous types expose read-only properties, so Map finds a PropertyInfo for each
            // member.
            var x = new { Id = 2, Name = "TestAnon", StartDate = new DateTime() };
            StringBuilder sb = new StringBuilder();
            using (StringWriter writer = new StringWriter(sb))
            {
                // Map Anonymouse type
                Map(x, e => e.Id, writer);
                Map(x, e => e.Name, writer);
                Map(x, e => e.StartDate, writer);

                // print to console
                Console.WriteLine(sb);
            }
        }
    }

    /// <summary>
    /// These are the different values returned by the NumericEval fuctions
    /// which indecate the status
    /// </summary>
    public enum NumericEvalSymbolStatus { OK, UndefinedSymbol };
    /// <summary>
    /// The values are OK = 0, UndefinedFunction = 1 and WrongParameterCount = 2.
    /// </summary>
    public enum NumericEvalFunctionStatus { OK, UndefinedFunction, WrongParameterCount };
}
